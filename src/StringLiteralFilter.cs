/*
 * Replaces each double-quoted literal with a lone double-quote character, so all string literals
 * compare equal.
 */
namespace com.obnovan.simian
{
	internal sealed class StringLiteralFilter : ListenerDecorator
	{
		private const char Quote = '"';
		
		public StringLiteralFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		public override void Write(string text, char quote)
		{
			if (quote == Quote)
			{
				base.Write(Quote);
			}
			else
			{
				base.Write(text, quote);
			}
		}
	}
}
