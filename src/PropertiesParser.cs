namespace com.obnovan.simian
{
	internal sealed class PropertiesParser : ParserBase
	{
		public PropertiesParser(ICodeWriter writer) : base(writer)
		{
		}

		/// <summary>
		/// Underscore, '@', '$' and '=' are word characters, so "@name" and "=begin" stay whole; '#'
		/// starts a comment to the end of the line, and '.' and '/' lose their character class.
		/// </summary>
		public override int parse(java.io.Reader reader)
		{
			Tokenizer tokenizer = new Tokenizer(reader);
			tokenizer.MarkWordRange('_', '_');
			tokenizer.MarkWordRange('@', '@');
			tokenizer.MarkWordRange('$', '$');
			tokenizer.MarkWordRange('=', '=');
			tokenizer.MarkComment('#');
			tokenizer.ClearCharClass('.');
			tokenizer.ClearCharClass('/');
			return this.ParseTokens(tokenizer);
		}
	}
}
