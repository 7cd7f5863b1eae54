/*
 * Builds the parser chain for C-style sources, including Objective-C words in its lists. The
 * static constructor fills four word sets. Create passes the modifier and directive words to
 * BuildFilter, wraps the result in an IdentifierClassifier given the type and reserved words, and
 * puts an ExtendedIdentifierParser on top.
 */
namespace com.obnovan.simian
{
	internal sealed class CLikeFilterFactory : FilterPipelineFactory
	{
		private static java.util.Set ModifierWords;
		private static java.util.Set DirectiveWords;
		private static java.util.Set TypeWords;
		private static java.util.Set ReservedWords;
		
		/// <summary>
		/// Empty; calling it forces the static constructor to run and fill the word sets.
		/// </summary>
		public static void InitializeStatics()
		{
		}
		
		internal CLikeFilterFactory()
		{
		}
		
		public override IStreamParser Create(ILineHandler reader, Options options)
		{
			ICodeWriter tokenProcessor = BuildFilter(reader, options, CLikeFilterFactory.ModifierWords, CLikeFilterFactory.DirectiveWords);

			IdentifierClassifier classifier = new IdentifierClassifier(tokenProcessor, CLikeFilterFactory.TypeWords, CLikeFilterFactory.ReservedWords);
			return new ExtendedIdentifierParser(classifier);
		}
		
		static CLikeFilterFactory()
		{
			CLikeFilterFactory.TypeWords = new java.util.HashSet(java.util.Arrays.asList(new string[]
			{
				"boolean", 
				"byte", 
				"char", 
				"double", 
				"float", 
				"int", 
				"long", 
				"short", 
				"void", 
				"BOOL", 
				"id"
			}));
			CLikeFilterFactory.ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[]
			{
				"auto", 
				"const", 
				"enum", 
				"extern", 
				"register", 
				"static", 
				"struct", 
				"typedef", 
				"union", 
				"volatile", 
				"@public", 
				"@protected", 
				"@private", 
				"@synchronized"
			}));
			CLikeFilterFactory.DirectiveWords = new java.util.HashSet(java.util.Arrays.asList(new string[]
			{
				"#include", 
				"#import"
			}));
			CLikeFilterFactory.ReservedWords = new java.util.HashSet(java.util.Arrays.asList(new string[]
			{
				"for", 
				"do", 
				"while", 
				"if", 
				"else", 
				"goto", 
				"break", 
				"continue", 
				"switch", 
				"return", 
				"case"
			}));
			// The reserved set ends as the union of all four lists, so every modifier, type or
			// directive word is also reserved. The other three sets stay unchanged.
			CLikeFilterFactory.ReservedWords.addAll(CLikeFilterFactory.ModifierWords);
			CLikeFilterFactory.ReservedWords.addAll(CLikeFilterFactory.TypeWords);
			CLikeFilterFactory.ReservedWords.addAll(CLikeFilterFactory.DirectiveWords);
		}
	}
}
