/*
 * Wraps the base listener chain in optional decorators chosen by options and always adds a
 * trigger-word filter outermost. Each new decorator wraps the previous one, so the last one added
 * sees tokens first.
 */
namespace com.obnovan.simian
{
	internal abstract class FilterPipelineFactory : ParserFactoryBase
	{
		internal FilterPipelineFactory()
		{
		}
		
		protected internal ICodeWriter BuildFilter(ILineHandler handler, Options options, java.util.Set modifiers, java.util.Set triggerWords)
		{
			Guard.RequireNotNull(options, "options");
			ICodeWriter tokenProcessor = BuildListenerChain(handler, options);

			if (options.hasOption(Option.BALANCE_SQUARE_BRACKETS))
			{
				tokenProcessor = new SquareBracketFilter(tokenProcessor);
			}
			if (options.hasOption(Option.IGNORE_CURLY_BRACES))
			{
				tokenProcessor = new CurlyBraceFilter(tokenProcessor);
			}
			// Outside the curly-brace filter, so that it still sees the braces it balances.
			if (options.hasOption(Option.BALANCE_CURLY_BRACES))
			{
				tokenProcessor = new BraceBlockParser(tokenProcessor);
			}
			if (options.hasOption(Option.IGNORE_MODIFIERS))
			{
				tokenProcessor = new ModifierFilter(modifiers, tokenProcessor);
			}
			// Added outermost, so trigger words are caught before the modifier filter or any other
			// decorator sees them.
			return new TriggerWordFilter(tokenProcessor, triggerWords);
		}
	}
}
