using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface ICodeWriter
    {
        /// <summary>
        /// Kinds of word that a writer is given, numbered 0 to 5: a word not yet classified, then
        /// a function name, a variable name, a constant, a type name and a keyword.
        /// </summary>
        public const int Word = 0;

        public const int Function = 1;

        public const int Variable = 2;

        public const int Constant = 3;

        public const int Type = 4;

        public const int Keyword = 5;

        void Write(int value);

        void Write(double value);

        void Write(string text, int kind);

        void Write(string text, char value);

        void Write(string text);

        void Write(char value);

        /// <summary>
        /// Writes text as given, where the other Write overloads take typed values.
        /// </summary>
        void WriteRaw(string text);

        void NewLine();
    }
}
