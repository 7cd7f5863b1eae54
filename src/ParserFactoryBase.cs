/*
 * Assembles the writer chain a parser feeds. A TextCollector sits innermost, and each enabled
 * option wraps the current writer in one more filter, so the last filter added receives calls
 * first. Character, string and number options are skipped when IGNORE_LITERALS is set. Identifier
 * options are likewise skipped when IGNORE_IDENTIFIERS is set.
 */
namespace com.obnovan.simian
{
    internal abstract class ParserFactoryBase : IParserFactory
    {
        internal ParserFactoryBase()
        {
        }

        public abstract IStreamParser Create(ILineHandler handler, Options options);

        protected internal ICodeWriter BuildListenerChain(ILineHandler handler, Options options)
        {
            Guard.RequireNotNull(options, "options");
            TextCollector collector = new TextCollector(handler);
            ICodeWriter writer = collector;
            if (options.hasOption(Option.IGNORE_LITERALS))
            {
                // Literal masking takes the place of every character, string and number filter in
                // the other branch.
                writer = new UnderscoreMaskFilter(collector);
            }
            else
            {
                if (options.hasOption(Option.IGNORE_CHARACTERS))
                {
                    // Only one of the character filters applies, and it wraps the collector
                    // directly because no other filter has been added yet.
                    writer = new CharacterLiteralFilter(collector);
                }
                else if (options.hasOption(Option.IGNORE_CHARACTER_CASE))
                {
                    writer = new CharacterCaseFilter(collector);
                }
                if (options.hasOption(Option.IGNORE_STRINGS))
                {
                    // Ignoring strings outright takes precedence over ignoring only their case.
                    writer = new StringLiteralFilter(writer);
                }
                else if (options.hasOption(Option.IGNORE_STRING_CASE))
                {
                    writer = new StringCaseFilter(writer);
                }
                if (options.hasOption(Option.IGNORE_NUMBERS))
                {
                    // The number filter wraps whatever character and string filters were chosen
                    // above.
                    writer = new NumberHashFilter(writer);
                }
            }
            if (options.hasOption(Option.IGNORE_IDENTIFIERS))
            {
                writer = new IdentifierMaskFilter(writer);
            }
            else
            {
                if (options.hasOption(Option.IGNORE_IDENTIFIER_CASE))
                {
                    writer = new IdentifierCaseFilter(writer);
                }
                if (options.hasOption(Option.IGNORE_VARIABLE_NAMES))
                {
                    writer = new StringMaskFilter(writer);
                }
                if (options.hasOption(Option.IGNORE_SUBTYPE_NAMES))
                {
                    writer = new SubtypeNameFilter(writer);
                }
            }
            // Parenthesis balancing and block filters are added whatever the literal and
            // identifier choices, so they end up outermost.
            if (options.hasOption(Option.BALANCE_PARENTHESES))
            {
                writer = new ParenthesesFilter(writer);
            }
            if (options.hasOption(Option.IGNORE_BLOCKS))
            {
                // One filter per stored marker. With two markers the chain gains two nested block
                // filters, and the one iterated last is outermost.
                java.util.Iterator markers = ((java.util.Set)options.getOption(Option.IGNORE_BLOCKS)).iterator();
                while (markers.hasNext())
                {
                    BlockMarkers blockMarkers = (BlockMarkers)markers.next();
                    writer = new BlockMarkerFilter(writer, blockMarkers);
                }
            }
            return writer;
        }
    }
}
