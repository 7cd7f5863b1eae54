/*
 * Builds the parser for Ruby source: the handler is wrapped in a MarkerFilterHandler set to =begin
 * and =end, base.BuildFilter adds the structure keywords and ignored statements, and then an
 * EqualsEscapingWriter and a PropertiesParser complete the chain. The markers and both sets are
 * filled once in the static constructor and shared by every instance.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace com.obnovan.simian
{
	[SourceFile(null)]
	internal sealed class RubySourceFilter : FilterPipelineFactory
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static BlockMarkers BlockCommentMarkers;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set StructureKeywords;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static java.util.Set IgnoredStatements;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RubySourceFilter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser Create(ILineHandler handler, Options options)
		{
			// options must be non-null here, while handler is not checked.
			Guard.RequireNotNull(options, "options");
			return new PropertiesParser(new EqualsEscapingWriter(base.BuildFilter(new MarkerFilterHandler(handler, RubySourceFilter.BlockCommentMarkers), options, RubySourceFilter.StructureKeywords, RubySourceFilter.IgnoredStatements)));
		}

		static RubySourceFilter()
		{
			RubySourceFilter.BlockCommentMarkers = new BlockMarkers("=begin", "=end");
			// Set lookups are case-sensitive, so "Class" does not match "class".
			RubySourceFilter.StructureKeywords = new java.util.HashSet(java.util.Arrays.asList("begin", "end", "class", "def", "module", "private", "protected", "public", "do"));
			RubySourceFilter.IgnoredStatements = new java.util.HashSet(java.util.Arrays.asList("require", "require_gem"));
		}
	}
}
