/*
 * Replaces each single-quoted literal with a lone quote character, so all such literals look
 * alike; other quoted text passes through.
 */
namespace com.obnovan.simian
{
	internal sealed class CharacterLiteralFilter : ListenerDecorator
	{
		private const char Quote = '\'';
		
		public CharacterLiteralFilter(ICodeWriter writer) : base(writer)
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
