using IKVM.Attributes;
using IKVM.Runtime;

namespace com.obnovan.simian
{
    public interface ICodeWriter
    {
        /// <summary>
        /// Kinds of character used by code writers, numbered 0 to 5.
        /// </summary>
        public const int Whitespace = 0;

        public const int Digit = 1;

        public const int Format = 2;

        public const int Tab = 3;

        public const int End = 4;

        public const int Control = 5;

        void Write(int value);

        void Write(double value);

        void Write(string text, int value);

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
