/*
 * Base for writer filters. Every call is forwarded unchanged to the wrapped writer, so a subclass
 * overrides only the calls it alters and passes the rest on through base. Filters stack by
 * wrapping one another, and the innermost writer receives the final output.
 */
namespace com.obnovan.simian
{
    internal class ListenerDecorator : ICodeWriter
    {
        private readonly ICodeWriter decorated;

        public ListenerDecorator(ICodeWriter decorated)
        {
            // The wrapped writer is required here, so the forwarding methods never check it again.
            Guard.RequireNotNull(decorated, "decorated");
            this.decorated = decorated;
        }

        public virtual void Write(int lineNumber)
        {
            this.decorated.Write(lineNumber);
        }

        public virtual void Write(double number)
        {
            this.decorated.Write(number);
        }

        public virtual void Write(string word, int kind)
        {
            this.decorated.Write(word, kind);
        }

        public virtual void Write(string text, char quote)
        {
            this.decorated.Write(text, quote);
        }

        public virtual void Write(string text)
        {
            this.decorated.Write(text);
        }

        public virtual void Write(char symbol)
        {
            this.decorated.Write(symbol);
        }

        public virtual void WriteRaw(string text)
        {
            this.decorated.WriteRaw(text);
        }

        public virtual void NewLine()
        {
            this.decorated.NewLine();
        }
    }
}
