/*
 * Sets up a tokenizer for words that may also contain '_', '#' and '$', with line and block
 * comments turned on. The tokens then go through the shared base parsing loop.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.obnovan.simian
{
	internal sealed class ExtendedIdentifierParser : ParserBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedIdentifierParser(ICodeWriter writer) : base(writer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public override int parse(java.io.Reader r)
		{
			Tokenizer tokenizer = new Tokenizer(r);
			tokenizer.MarkNumberChars();
			tokenizer.MarkWordRange('_', '_');
			tokenizer.MarkWordRange('#', '#');
			tokenizer.MarkWordRange('$', '$');
			tokenizer.SetLineComments(true);
			tokenizer.SetBlockComments(true);
			// Semicolons are marked as whitespace, so they separate tokens rather than being
			// emitted. The classes of '.' and '/' are cleared before tokenizing.
			tokenizer.MarkWhitespaceRange(';', ';');
			tokenizer.ClearCharClass('.');
			tokenizer.ClearCharClass('/');
			return ParseTokens(tokenizer);
		}
	}
}
