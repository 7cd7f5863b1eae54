/*
 * Splits a character reader into numbers, words, quoted literals, rest-of-line comments,
 * single-character symbols and optional newline tokens. A 256-entry character-class table, which
 * callers adjust before reading, drives the split. NextToken carries one character of lookahead in
 * peekChar between calls, and Read folds CR, LF and CR LF into one newline while counting lines.
 * Each call returns a token type, with text in TextValue and numbers in NumberValue. Characters at
 * or above 256 are classed as word characters.
 */
namespace com.obnovan.simian
{
    internal sealed class Tokenizer
    {
        public double NumberValue;
        public string TextValue;

        /// <summary>
        /// Scratch buffer shared by words, quoted text and comments; it starts at 20 characters and
        /// doubles when full.
        /// </summary>
        private char[] buffer;

        /// <summary>
        /// One character of lookahead carried between calls, or NeedChar when none is held.
        /// </summary>
        private int peekChar;

        private int lineNumber;

        /// <summary>
        /// Bit flags per character code 0 to 255. Word and digit bits can combine, but whitespace,
        /// quote and comment marking replace a character's whole class.
        /// </summary>
        private readonly byte[] charClasses;

        public int tokenType;

        private readonly java.io.Reader reader;

        private bool returnNewlines;

        private bool blockComments;

        private bool lineComments;

        private bool dashComments;

        private bool lowercaseWords;

        /// <summary>
        /// Set by Read after it turns a CR into a newline, so an LF directly following is swallowed
        /// and the pair counts as one line.
        /// </summary>
        private bool skipLineFeed;

        /// <summary>
        /// Sentinels lie far above any character value, so they cannot collide with real input.
        /// </summary>
        private const int NeedChar = int.MaxValue;

        private const int SkipLineFeedChar = int.MaxValue - 1;

        private const byte CtWhitespace = 1;

        private const byte CtDigit = 2;

        private const byte CtAlpha = 4;

        private const byte CtQuote = 8;

        private const byte CtComment = 16;

        public const int EndOfInput = -1;

        public const int Newline = 10;

        public const int NumberToken = -2;

        public const int WordToken = -3;

        public const int RestOfLineToken = -4;

        private const int NoToken = -4;

        public void SetReturnNewlines(bool value)
        {
            this.returnNewlines = value;
        }

        public int GetLineNumber()
        {
            return this.lineNumber;
        }

        public int NextToken()
        {
            byte[] classes = this.charClasses;
            // Reset on every call, so only word, quote and comment tokens leave text behind.
            this.TextValue = null;
            int c = this.peekChar;
            // A stored end of input is read again rather than reused.
            if (c < 0)
            {
                c = NeedChar;
            }
            if (c == SkipLineFeedChar)
            {
                c = this.Read();
                if (c < 0)
                {
                    return this.tokenType = EndOfInput;
                }
                if (c == Newline)
                {
                    c = NeedChar;
                }
            }
            if (c == NeedChar)
            {
                c = this.Read();
                if (c < 0)
                {
                    return this.tokenType = EndOfInput;
                }
            }
            this.tokenType = c;
            // The character is consumed; branches below that read past the token store their
            // leftover character back here.
            this.peekChar = NeedChar;
            // Characters outside the table count as word characters, e.g. a Cyrillic letter starts
            // a word.
            int charClass = c < 256 ? classes[c] : CtAlpha;
            // Skips whitespace. When newline tokens are requested, a line end stops the skip and
            // is returned as its own token.
            while ((charClass & CtWhitespace) != 0)
            {
                if (c == 13)
                {
                    if (this.returnNewlines)
                    {
                        this.peekChar = SkipLineFeedChar;
                        return this.tokenType = Newline;
                    }
                    c = this.Read();
                    if (c == Newline)
                    {
                        c = this.Read();
                    }
                }
                else
                {
                    // Line numbers advance inside Read, so lines are counted even when newline
                    // tokens are not returned.
                    if (c == Newline && this.returnNewlines)
                    {
                        return this.tokenType = Newline;
                    }
                    c = this.Read();
                }
                if (c < 0)
                {
                    return this.tokenType = EndOfInput;
                }
                charClass = c < 256 ? classes[c] : CtAlpha;
            }

            // Dash and dot carry the digit class by default, so they enter here. A dash becomes a
            // sign only when a digit or dot follows. Otherwise it is returned alone or, with dash
            // comments on, a second dash starts a comment.
            if ((charClass & CtDigit) != 0)
            {
                bool negative = false;
                if (c == 45)
                {
                    c = this.Read();
                    if (c != 46 && (c < 48 || c > 57))
                    {
                        if (c == 45 && this.dashComments)
                        {
                            return this.ReadRestOfLine();
                        }
                        // The character after the lone dash is kept as lookahead for the next
                        // call.
                        this.peekChar = c;
                        return this.tokenType = 45;
                    }
                    negative = true;
                }
                // Digits accumulate as an integer while decimals counts digits after the first
                // dot, and a second dot ends the number. For example, 12.34 builds 1234 with
                // decimals 2, and the scaling below divides by 100. A lone dot yields 0.
                double value = 0d;
                int decimals = 0;
                int seenDot = 0;
                while (true)
                {
                    if (c == 46 && seenDot == 0)
                    {
                        seenDot = 1;
                    }
                    else if (48 <= c && c <= 57)
                    {
                        value = value * 10d + (c - 48);
                        decimals += seenDot;
                    }
                    else
                    {
                        break;
                    }
                    c = this.Read();
                }
                this.peekChar = c;
                // The denominator is 10 raised to decimals, built by repeated multiplication, e.g.
                // 3 decimals give 1000.
                if (decimals != 0)
                {
                    double denominator = 10d;
                    decimals--;
                    while (decimals > 0)
                    {
                        denominator *= 10d;
                        decimals--;
                    }
                    value /= denominator;
                }
                this.NumberValue = negative ? -value : value;
                return this.tokenType = NumberToken;
            }

            // A word continues while characters have word or digit class. Because dash and dot
            // carry the digit class by default, "a-b" and "a.b" each read as one word.
            if ((charClass & CtAlpha) != 0)
            {
                int length = 0;
                do
                {
                    length = this.AppendToBuffer(c, length);
                    c = this.Read();
                    if (c < 0)
                    {
                        // End of input is treated as whitespace so the word ends cleanly.
                        charClass = CtWhitespace;
                    }
                    else if (c < 256)
                    {
                        charClass = classes[c];
                    }
                    else
                    {
                        charClass = CtAlpha;
                    }
                }
                while ((charClass & (CtAlpha | CtDigit)) != 0);
                this.peekChar = c;
                this.TextValue = new string(this.buffer, 0, length);
                if (this.lowercaseWords)
                {
                    // ToLower follows the current culture's casing rules.
                    this.TextValue = this.TextValue.ToLower();
                }
                return this.tokenType = WordToken;
            }

            // Reads up to the matching quote, a line end or end of input. An unterminated literal
            // stops at the line end, and the token type is the quote character itself.
            if ((charClass & CtQuote) != 0)
            {
                this.tokenType = c;
                int length = 0;
                int next = this.Read();
                while (next >= 0 && next != this.tokenType && next != Newline && next != 13)
                {
                    // Backslash escapes: up to three octal digits combine, the third only when the
                    // first is 0 to 3, so the value stays within 255. For example, \101 gives 65,
                    // while \477 stops after two digits giving 39 and leaves the last 7 as plain
                    // text.
                    if (next == 92)
                    {
                        c = this.Read();
                        int first = c;
                        if (c >= 48 && c <= 55)
                        {
                            c -= 48;
                            int digit = this.Read();
                            if (48 <= digit && digit <= 55)
                            {
                                c = (c << 3) + (digit - 48);
                                digit = this.Read();
                                if (48 <= digit && digit <= 55 && first <= 51)
                                {
                                    c = (c << 3) + (digit - 48);
                                    next = this.Read();
                                }
                                else
                                {
                                    next = digit;
                                }
                            }
                            else
                            {
                                next = digit;
                            }
                        }
                        else
                        {
                            // Named escapes map to control codes, e.g. \t gives 9. Any other
                            // escaped character, such as a quote or backslash, stands for itself.
                            switch (c)
                            {
                                case 97:
                                    c = 7;
                                    break;
                                case 98:
                                    c = 8;
                                    break;
                                case 102:
                                    c = 12;
                                    break;
                                case 110:
                                    c = Newline;
                                    break;
                                case 114:
                                    c = 13;
                                    break;
                                case 116:
                                    c = 9;
                                    break;
                                case 118:
                                    c = 11;
                                    break;
                            }
                            next = this.Read();
                        }
                    }
                    else
                    {
                        c = next;
                        next = this.Read();
                    }
                    length = this.AppendToBuffer(c, length);
                }
                // The closing quote is consumed; a line end or end of input that stopped the
                // literal stays as lookahead.
                this.peekChar = next != this.tokenType ? next : NeedChar;
                this.TextValue = new string(this.buffer, 0, length);
                return this.tokenType;
            }

            // With either comment style on, the character after a slash decides its meaning.
            // Slash-asterisk opens a block comment that is skipped entirely, and slash-slash opens
            // a rest-of-line comment.
            if (c == 47 && (this.lineComments || this.blockComments))
            {
                c = this.Read();
                if (c == 42 && this.blockComments)
                {
                    // previous holds the last character read, so an asterisk followed by a slash
                    // closes the block. Line ends inside still advance the line count through
                    // Read.
                    int previous = 0;
                    while (true)
                    {
                        c = this.Read();
                        if (c == 47 && previous == 42)
                        {
                            break;
                        }
                        if (c == 13)
                        {
                            c = this.Read();
                            if (c == Newline)
                            {
                                c = this.Read();
                            }
                        }
                        else if (c == Newline)
                        {
                            c = this.Read();
                        }
                        if (c < 0)
                        {
                            // An unterminated block comment consumes the rest of the input.
                            return this.tokenType = EndOfInput;
                        }
                        previous = c;
                    }
                    // A block comment yields no token, so scanning restarts with a recursive call.
                    return this.NextToken();
                }
                if (c == 47 && this.lineComments)
                {
                    return this.ReadRestOfLine();
                }
                // A slash not followed by a comment opener is still read as a rest-of-line comment
                // when the slash has the comment class. The character after it starts the comment
                // text, and a line end or end of input there ends an empty comment.
                if ((classes[47] & CtComment) != 0)
                {
                    if (c == Newline || c < 0)
                    {
                        this.peekChar = c;
                        this.TextValue = "";
                        return this.tokenType = RestOfLineToken;
                    }
                    int token = this.ReadRestOfLine();
                    // ReadRestOfLine starts after the character already read, so that character is
                    // put back in front of the text.
                    this.TextValue = (char)c + this.TextValue;
                    return token;
                }
                // Neither comment form: the slash is returned as a symbol and the character read
                // after it is kept.
                this.peekChar = c;
                return this.tokenType = 47;
            }

            // With both slash comment styles off, a comment-class character, including the default
            // slash, starts a rest-of-line comment directly.
            if ((charClass & CtComment) != 0)
            {
                return this.ReadRestOfLine();
            }
            // Anything else is a single-character token whose type is the character code itself.
            return this.tokenType = c;
        }

        /// <summary>
        /// Default table: ASCII letters and codes 160 to 255 are word characters, and control codes
        /// plus space are whitespace. Slash is a comment character, double and single quotes are
        /// quotes, and digits, dot and dash are number characters.
        /// </summary>
        public Tokenizer(java.io.Reader reader)
        {
            this.buffer = new char[20];
            this.peekChar = NeedChar;
            this.lineNumber = 1;
            this.charClasses = new byte[256];
            this.tokenType = NoToken;
            if (reader == null)
            {
                throw new java.lang.NullPointerException();
            }
            this.reader = reader;
            this.MarkWordRange(97, 122);
            this.MarkWordRange(65, 90);
            this.MarkWordRange(160, 255);
            this.MarkWhitespaceRange(0, 32);
            this.MarkComment(47);
            this.MarkQuote(34);
            this.MarkQuote(39);
            this.MarkNumberChars();
        }

        /// <summary>
        /// Dash and dot are included so a number may start with a sign or decimal point. Flags are
        /// OR-ed in, so existing word bits survive.
        /// </summary>
        public void MarkNumberChars()
        {
            for (int c = 48; c <= 57; c++)
            {
                this.charClasses[c] |= CtDigit;
            }
            this.charClasses[46] |= CtDigit;
            this.charClasses[45] |= CtDigit;
        }

        /// <summary>
        /// Bounds are clamped to 0 to 255, and the word flag is added to whatever class a character
        /// already has.
        /// </summary>
        public void MarkWordRange(int low, int high)
        {
            if (low < 0)
            {
                low = 0;
            }
            if (high >= this.charClasses.Length)
            {
                high = this.charClasses.Length - 1;
            }
            while (low <= high)
            {
                this.charClasses[low++] |= CtAlpha;
            }
        }

        public void SetLineComments(bool value)
        {
            this.lineComments = value;
        }

        public void SetBlockComments(bool value)
        {
            this.blockComments = value;
        }

        public void SetDashComments(bool value)
        {
            this.dashComments = value;
        }

        /// <summary>
        /// Unlike word marking, this replaces the whole class, so a whitespace character loses any
        /// other role.
        /// </summary>
        public void MarkWhitespaceRange(int low, int high)
        {
            if (low < 0)
            {
                low = 0;
            }
            if (high >= this.charClasses.Length)
            {
                high = this.charClasses.Length - 1;
            }
            while (low <= high)
            {
                this.charClasses[low++] = CtWhitespace;
            }
        }

        public void ClearCharClass(int c)
        {
            if (c >= 0 && c < this.charClasses.Length)
            {
                this.charClasses[c] = 0;
            }
        }

        public void SetLowercaseWords(bool value)
        {
            this.lowercaseWords = value;
        }

        public void ClearAllClasses()
        {
            for (int i = this.charClasses.Length - 1; i >= 0; i--)
            {
                this.charClasses[i] = 0;
            }
        }

        /// <summary>
        /// Replaces the whole class; codes outside 0 to 255 are ignored.
        /// </summary>
        public void MarkComment(int c)
        {
            if (c >= 0 && c < this.charClasses.Length)
            {
                this.charClasses[c] = CtComment;
            }
        }

        public void MarkQuote(int c)
        {
            if (c >= 0 && c < this.charClasses.Length)
            {
                this.charClasses[c] = CtQuote;
            }
        }

        /// <summary>
        /// Normalises line ends: CR, LF and CR LF each count one line and return Newline. For
        /// example, "a", CR, LF, "b" reads as a, Newline, b, with the line number rising by one.
        /// </summary>
        private int Read()
        {
            int c = this.reader.read();
            if (this.skipLineFeed)
            {
                if (c == Newline)
                {
                    c = this.reader.read();
                }
                this.skipLineFeed = false;
            }
            if (c == Newline || c == 13)
            {
                if (c == 13)
                {
                    this.skipLineFeed = true;
                }
                this.lineNumber++;
                return Newline;
            }
            return c;
        }

        /// <summary>
        /// Collects characters up to the line end or end of input. That terminator is kept as
        /// lookahead, so a newline token can still follow the comment.
        /// </summary>
        private int ReadRestOfLine()
        {
            int length = 0;
            int c;
            while (true)
            {
                c = this.Read();
                if (c == Newline || c == 13 || c < 0)
                {
                    break;
                }
                length = this.AppendToBuffer(c, length);
            }
            this.peekChar = c;
            this.TextValue = new string(this.buffer, 0, length);
            return this.tokenType = RestOfLineToken;
        }

        /// <summary>
        /// Doubles capacity when full, e.g. the 21st character grows the buffer from 20 to 40.
        /// Returns the new length.
        /// </summary>
        private int AppendToBuffer(int c, int length)
        {
            if (length >= this.buffer.Length)
            {
                char[] larger = new char[this.buffer.Length * 2];
                System.Array.Copy(this.buffer, 0, larger, 0, this.buffer.Length);
                this.buffer = larger;
            }
            this.buffer[length++] = (char)c;
            return length;
        }

        /// <summary>
        /// Bounds are clamped like the marking methods, and cleared characters become plain
        /// symbols.
        /// </summary>
        public void ClearCharClassRange(int low, int high)
        {
            if (low < 0)
            {
                low = 0;
            }
            if (high >= this.charClasses.Length)
            {
                high = this.charClasses.Length - 1;
            }
            while (low <= high)
            {
                this.charClasses[low++] = 0;
            }
        }
    }
}
