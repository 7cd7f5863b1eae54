/*
 * Builds the parser for Visual Basic source. Tokens flow from an ExtendedIdentifierParser through
 * StringLiteralFilter, which keeps only double-quoted literals, and KeywordClassifier, which
 * labels each name as type, keyword or variable, into a ModifierFilter given End and Then, and
 * finally into the filter from base.BuildFilter. The IGNORE_REGIONS option decides whether #Region
 * and #End go to a marker filter or sit in the ignored directive set. The static constructor
 * widens StatementKeywords with the declaration, filler and directive words, so the classifier
 * labels all of them keywords.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	internal sealed class VisualBasicSourceFilter : FilterPipelineFactory
	{
		[SourceFile(null)]
		[InnerClass(null, Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		internal sealed class StringLiteralFilter : ListenerDecorator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public StringLiteralFilter(ICodeWriter writer)
				: base(writer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Write(string text, char quote)
			{
				// Only '"' reaches the next writer; text with any other quote character, such as
				// an apostrophe, is dropped.
				switch (quote)
				{
				case '"':
					base.Write(text, quote);
					break;
				}
			}
		}

		[SourceFile(null)]
		[InnerClass(null, Modifiers.Private | Modifiers.Final)]
		internal sealed class KeywordClassifier : ListenerDecorator
		{
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal VisualBasicSourceFilter Owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public KeywordClassifier(VisualBasicSourceFilter owner, ICodeWriter writer)
				: base(writer)
			{
				this.Owner = owner;
			}

			/// <summary>
			/// Type names take precedence over statement keywords; any other name is written as
			/// a variable.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Write(string name, int type)
			{
				Guard.RequireNotNull(name, "name");
				// The order matters: a name in both sets is written as a type name.
				if (VisualBasicSourceFilter.GetTypeNames().contains(name))
				{
					base.Write(name, ICodeWriter.Type);
				}
				else if (VisualBasicSourceFilter.GetStatementKeywords().contains(name))
				{
					base.Write(name, ICodeWriter.Keyword);
				}
				else
				{
					base.Write(name, ICodeWriter.Variable);
				}
			}
		}

		private const string RegionStart = "#Region";

		private const string RegionEnd = "#End";

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set StatementKeywords;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set TypeNames;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set IgnoredDirectivesWithRegions;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static BlockMarkers RegionMarkers;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set IgnoredDirectives;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set DeclarationKeywords;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set FillerKeywords;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal VisualBasicSourceFilter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser Create(ILineHandler handler, Options options)
		{
			Guard.RequireNotNull(options, "options");
			// By default the handler is used as is, and the directive set passed on includes
			// #Region and #End.
			ILineHandler lineHandler = handler;
			java.util.Set set = VisualBasicSourceFilter.IgnoredDirectivesWithRegions;
			if (options.hasOption(Option.IGNORE_REGIONS))
			{
				// With IGNORE_REGIONS the handler is wrapped in a MarkerFilterHandler built from
				// the region markers, and BuildFilter gets the smaller set without those two
				// words.
				lineHandler = new MarkerFilterHandler(handler, VisualBasicSourceFilter.RegionMarkers);
				set = VisualBasicSourceFilter.IgnoredDirectives;
			}
			// Built inside out, so text passes the ExtendedIdentifierParser first and reaches the
			// filter from BuildFilter last.
			return new ExtendedIdentifierParser(new StringLiteralFilter(new KeywordClassifier(this, new ModifierFilter(VisualBasicSourceFilter.FillerKeywords, base.BuildFilter(lineHandler, options, VisualBasicSourceFilter.DeclarationKeywords, set)))));
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static java.util.Set GetTypeNames()
		{
			return VisualBasicSourceFilter.TypeNames;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static java.util.Set GetStatementKeywords()
		{
			return VisualBasicSourceFilter.StatementKeywords;
		}

		static VisualBasicSourceFilter()
		{
			VisualBasicSourceFilter.RegionMarkers = new BlockMarkers("#Region", "#End");
			VisualBasicSourceFilter.TypeNames = new java.util.HashSet(java.util.Arrays.asList("Boolean", "Byte", "Char", "Date", "Decimal", "Double", "Integer", "Long", "Object", "Short", "Single", "String"));
			VisualBasicSourceFilter.DeclarationKeywords = new java.util.HashSet(java.util.Arrays.asList("Ansi", "Alias", "Auto", "ByRef", "ByVal", "Class", "Const", "Delegate", "Default", "Dim", "Enum", "Event", "Friend", "Function", "Handles", "Inherits", "Interface", "Implements", "Let", "Lib", "Module", "MustInherit", "MustOverride", "NotInheritable", "NotOverridable", "Optional", "Overloads", "Overridable", "Overrides", "ParamArray", "Preserve", "Private", "Property", "Protected", "Public", "ReadOnly", "ReDim", "Shadows", "Shared", "Static", "Structure", "Sub", "SyncLock", "Unicode", "Variant", "WithEvents", "WriteOnly"));
			VisualBasicSourceFilter.StatementKeywords = new java.util.HashSet(java.util.Arrays.asList("AddHandler", "AddressOf", "And", "AndAlso", "As", "Call", "Case", "Catch", "DirectCast", "Do", "Each", "Else", "ElseIf", "Erase", "Error", "Exit", "Finally", "For", "Get", "GetType", "GoSub", "GoTo", "If", "In", "Is", "Like", "Loop", "Mod", "New", "Next", "Not", "Or", "OrElse", "RaiseEvent", "RemoveHandler", "Resume", "Return", "Select", "Set", "Step", "Stop", "Throw", "To", "Try", "TypeOf", "Until", "While", "When", "With", "Xor"));
			VisualBasicSourceFilter.FillerKeywords = new java.util.HashSet(java.util.Arrays.asList("End", "Then"));
			VisualBasicSourceFilter.IgnoredDirectives = new java.util.HashSet(java.util.Arrays.asList("Assembly", "Declare", "Imports", "Namespace", "On", "Option", "REM"));
			// Copies IgnoredDirectives before adding the region words, so IgnoredDirectives itself
			// stays without #Region and #End.
			VisualBasicSourceFilter.IgnoredDirectivesWithRegions = new java.util.HashSet();
			VisualBasicSourceFilter.IgnoredDirectivesWithRegions.addAll(VisualBasicSourceFilter.IgnoredDirectives);
			VisualBasicSourceFilter.IgnoredDirectivesWithRegions.add("#Region");
			VisualBasicSourceFilter.IgnoredDirectivesWithRegions.add("#End");
			// These merges need every source set built above, and moving them earlier would pass
			// null to addAll. The region words are merged whatever the option, so "#Region" is
			// always classed as a keyword. StatementKeywords ends with 108 words: its own 50, 47
			// declarations, 2 fillers and 9 directives, with no overlaps.
			VisualBasicSourceFilter.StatementKeywords.addAll(VisualBasicSourceFilter.DeclarationKeywords);
			VisualBasicSourceFilter.StatementKeywords.addAll(VisualBasicSourceFilter.FillerKeywords);
			VisualBasicSourceFilter.StatementKeywords.addAll(VisualBasicSourceFilter.IgnoredDirectivesWithRegions);
		}
	}
}
