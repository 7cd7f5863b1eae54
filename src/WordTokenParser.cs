/*
 * Reads logical lines from a continuation reader. For each one it writes the line number, the
 * line's fields and a line break, and it returns the starting line number of the last logical
 * line. A line beginning with '*' or '//' is passed to the single-string Write with its marker
 * removed, and nothing else is written for it. Other lines share one character iterator that moves
 * through word skipping, keyword writing, operand parsing and remainder writing in turn, each step
 * starting where the previous one stopped.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.text;

namespace com.obnovan.simian
{
	/// <summary>
	/// Splits each logical line into fields. The first word is skipped, the second is written as
	/// a keyword, then come the operands, and anything after them is written as trailing text.
	/// </summary>
	internal sealed class WordTokenParser : java.lang.Object, IStreamParser
	{
		private const char Done = '\uffff';

		private readonly ICodeWriter writer_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WordTokenParser(ICodeWriter writer)
		{
			Guard.RequireNotNull(writer, "visitor");
			writer_ = writer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public int ParseLines(ContinuationLineReader reader)
		{
			string line;
			while ((line = reader.ReadLogicalLine()) != null)
			{
				// The logical line's starting number is written first, so all of its fields attach
				// to that line even when it spans several physical lines.
				writer_.Write(reader.GetLineNumber());
				parseLine(line);
				writer_.NewLine();
			}
			// After the closing null read, this still holds the start of the last logical line, or
			// 0 if no line was read.
			return reader.GetLineNumber();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public int parse(java.io.Reader r)
		{
			return ParseLines(new ContinuationLineReader(r));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void parseLine(string line)
		{
			if (isComment(line))
			{
				return;
			}
			// For example, 'LBL MOVE A,B  rest' skips LBL, writes MOVE as a keyword, writes A, ','
			// and B, then writes 'rest' as the remainder.
			CharacterIterator iterator = new StringCharacterIterator(line);
			iterator.first();
			// A line that starts with a space has an empty first field, so its first visible word
			// becomes the keyword.
			skipFirstWord(iterator);
			writeSecondWord(iterator);
			parseOperands(iterator);
			writeRemainder(line, iterator.getIndex());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isComment(string line)
		{
			return isStarComment(line) || isSlashComment(line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void skipFirstWord(CharacterIterator iterator)
		{
			readWord(iterator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeSecondWord(CharacterIterator iterator)
		{
			string word = readWord(iterator);
			if (word != null)
			{
				writer_.Write(word, ICodeWriter.Keyword);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void parseOperands(CharacterIterator iterator)
		{
			java.lang.StringBuilder operand = new java.lang.StringBuilder();
			bool inQuote = false;
			// Parenthesis depth: a space outside quotes ends the operand field only at depth 0.
			// Inside parentheses it just separates operands.
			int depth = 0;
			char c = iterator.current();
			char previous = ' ';
			while (c != Done)
			{
				bool delimiter = false;
				if (c == ' ' && !inQuote)
				{
					if (depth == 0)
					{
						break;
					}
					// flushOperand moves past the run of spaces to the next non-space. previous()
					// then steps back one, so the loop's next() lands on that character again.
					flushOperand(operand, iterator);
					iterator.previous();
					delimiter = true;
				}
				else if ((c == '(' || c == ')' || c == ',') && !inQuote)
				{
					// A delimiter ends the current operand and is written as a single character
					// rather than added to the operand. An unmatched ')' keeps the depth at 0.
					flushOperand(operand, iterator);
					writer_.Write(c);
					if (c == '(')
					{
						depth++;
					}
					else if (c == ')')
					{
						depth--;
						if (depth < 0)
						{
							depth = 0;
						}
					}
					delimiter = true;
				}
				else if (c == '\'' && (inQuote || previous != 'L'))
				{
					inQuote = !inQuote;
				}
				if (!delimiter)
				{
					operand.append(c);
				}
				previous = c;
				c = iterator.next();
			}
			// Writes the last operand whether the loop stopped at a depth-0 space or at the end of
			// the text. Skipping the trailing spaces leaves the index at the start of the
			// remainder.
			flushOperand(operand, iterator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void writeRemainder(string line, int index)
		{
			// When operand parsing used up the whole line, the index equals the line length and
			// nothing is written.
			if (index < line.Length)
			{
				writer_.Write(line.Substring(index));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string readWord(CharacterIterator iterator)
		{
			java.lang.StringBuilder word = new java.lang.StringBuilder();
			char c = iterator.current();
			while (c != Done && c != ' ')
			{
				word.append(c);
				c = iterator.next();
			}
			skipSpaces(iterator);
			// Returns null when no word is found, such as at the end of the line, so a one-word
			// line gets no keyword.
			return word.length() > 0 ? word.toString() : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void flushOperand(java.lang.StringBuilder operand, CharacterIterator iterator)
		{
			if (operand.length() > 0)
			{
				writer_.WriteRaw(operand.toString());
				operand.setLength(0);
			}
			// Skipping happens even when the operand is empty. It only moves the iterator if it
			// currently sits on a space.
			skipSpaces(iterator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void skipSpaces(CharacterIterator iterator)
		{
			char c = iterator.current();
			while (c == ' ')
			{
				c = iterator.next();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isStarComment(string line)
		{
			if (line.StartsWith("*", System.StringComparison.Ordinal))
			{
				writer_.Write(line.Substring(1));
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isSlashComment(string line)
		{
			if (line.StartsWith("//", System.StringComparison.Ordinal))
			{
				writer_.Write(line.Substring(2));
				return true;
			}
			return false;
		}
	}
}
