/*
 * Builds a stream parser for a syntax with dash comments. The factory hands the options-driven
 * writer chain to a nested parser. That parser adjusts the tokenizer's character classes and then
 * runs the shared token loop in its base class.
 */
namespace com.obnovan.simian
{
    internal sealed class DefaultParserFactory2 : ParserFactoryBase
    {
        internal DefaultParserFactory2()
            : base()
        {
        }

        public override IStreamParser Create(ILineHandler handler, Options options)
        {
            return new DefaultParserFactory2.DefaultParser(this.BuildListenerChain(handler, options));
        }

        internal sealed class DefaultParser : ParserBase
        {
            public DefaultParser(ICodeWriter writer)
                : base(writer)
            {
            }

            public override int parse(java.io.Reader reader)
            {
                Tokenizer tokenizer = new Tokenizer(reader);
                tokenizer.MarkNumberChars();
                // Underscore and hash become word characters, so they join identifiers instead of
                // being emitted as single symbols.
                tokenizer.MarkWordRange(95, 95);
                tokenizer.MarkWordRange(35, 35);
                tokenizer.SetLineComments(true);
                tokenizer.SetBlockComments(true);
                // A double dash begins a rest-of-line comment.
                tokenizer.SetDashComments(true);
                // Semicolons now count as whitespace and are never emitted.
                tokenizer.MarkWhitespaceRange(59, 59);
                // Clearing dot removes its number class, so a leading dot is a symbol. Clearing
                // slash removes its comment class, so a slash followed by anything other than
                // slash or asterisk comes back as a plain symbol.
                tokenizer.ClearCharClass(46);
                tokenizer.ClearCharClass(47);
                // Words are lowercased, so identifiers and keywords compare without regard to
                // case.
                tokenizer.SetLowercaseWords(true);
                return this.ParseTokens(tokenizer);
            }
        }
    }
}
