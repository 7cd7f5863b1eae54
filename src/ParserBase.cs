/*
 * Turns a tokenizer's stream into writer calls. A subclass configures a tokenizer and passes it to
 * ParseTokens. ParseTokens dispatches each token to the matching Write overload on the decorated
 * chain. Each line opens with its line number and closes with NewLine, and the final line number
 * is returned.
 */
namespace com.obnovan.simian
{
    internal abstract class ParserBase : ListenerDecorator, IStreamParser
    {
        public ParserBase(ICodeWriter writer)
            : base(writer)
        {
        }

        public abstract int parse(java.io.Reader reader);

        public int ParseTokens(Tokenizer tokenizer)
        {
            Guard.RequireNotNull(tokenizer, "tokenizer");
            // Newline tokens are what delimit lines here; without them the whole input would
            // arrive as one line.
            tokenizer.SetReturnNewlines(true);
            this.Write(tokenizer.GetLineNumber());
            int token;
            while ((token = tokenizer.NextToken()) != Tokenizer.EndOfInput)
            {
                switch (token)
                {
                    // Comment text arrives as a rest-of-line token and goes to the plain string
                    // overload.
                    case Tokenizer.RestOfLineToken:
                        this.Write(tokenizer.TextValue);
                        break;
                    case Tokenizer.WordToken:
                        this.Write(tokenizer.TextValue, ICodeWriter.Word);
                        break;
                    case Tokenizer.NumberToken:
                        this.Write(tokenizer.NumberValue);
                        break;
                    case Tokenizer.Newline:
                        this.NewLine();
                        this.Write(tokenizer.GetLineNumber());
                        break;
                    // Double and single quotes: TextValue holds the literal's contents, and the
                    // quote is passed so it can be written around them.
                    case 34:
                    case 39:
                        this.Write(tokenizer.TextValue, (char)token);
                        break;
                    default:
                        this.Write((char)token);
                        break;
                }
            }
            // Closes the last line, which has no trailing newline token.
            this.NewLine();
            return tokenizer.GetLineNumber();
        }
    }
}
