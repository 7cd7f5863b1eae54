/*
 * Innermost writer that rebuilds each line as text and reports it to the line handler. A
 * line-number call starts a fresh builder, the Write calls append tokens, and NewLine passes the
 * finished line on unless nothing was appended. A line number must therefore be written before any
 * other call on a line.
 */
namespace com.obnovan.simian
{
    internal sealed class TextCollector : ICodeWriter
    {
        private readonly ILineHandler handler;

        /// <summary>
        /// Replaced, not cleared, at each line start, so a builder already handed to the handler is
        /// not appended to again.
        /// </summary>
        private HashingStringBuilder line;

        private int lineNumber;

        /// <summary>
        /// Set after words and raw text, so two adjacent words get one space, e.g. "int" then "x"
        /// gives "int x". Numbers, quotes and symbols clear it, so "(" then "a" gives "(a".
        /// </summary>
        private bool needsSeparator;

        public TextCollector(ILineHandler handler)
        {
            Guard.RequireNotNull(handler, "listener");
            this.handler = handler;
        }

        private void AppendSeparatorIfNeeded()
        {
            if (this.needsSeparator)
            {
                this.line.AppendChar(' ');
            }
        }

        public void Write(int lineNumber)
        {
            this.line = new HashingStringBuilder();
            this.lineNumber = lineNumber;
            this.needsSeparator = false;
        }

        public void Write(double number)
        {
            this.AppendSeparatorIfNeeded();
            this.line.AppendDouble(number);
            this.needsSeparator = false;
        }

        public void Write(string word, int kind)
        {
            this.AppendSeparatorIfNeeded();
            this.line.AppendString(word);
            this.needsSeparator = true;
        }

        /// <summary>
        /// Quoted text goes in without a separator, even directly after a word.
        /// </summary>
        public void Write(string text, char quote)
        {
            this.line.AppendChar(quote).AppendString(text).AppendChar(quote);
            this.needsSeparator = false;
        }

        /// <summary>
        /// Text passed here, such as rest-of-line comment text, is discarded and never reaches the
        /// handler.
        /// </summary>
        public void Write(string text)
        {
        }

        public void Write(char symbol)
        {
            this.line.AppendChar(symbol);
            this.needsSeparator = false;
        }

        public void WriteRaw(string text)
        {
            this.AppendSeparatorIfNeeded();
            this.line.AppendString(text);
            this.needsSeparator = true;
        }

        public void NewLine()
        {
            // Blank or comment-only lines leave the builder empty and are not reported.
            if (!this.line.IsEmpty())
            {
                this.handler.Visit(this.lineNumber, this.line);
            }
        }
    }
}
