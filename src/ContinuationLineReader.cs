/*
 * Joins physical lines into logical lines using fixed columns: text after index 70 is dropped, and
 * a non-space at index 71 means the next physical line continues this one. Each continuation line
 * loses its first 15 characters. Every piece is right-trimmed and uppercased before it is
 * appended. The reported line number is the first physical line of the most recent logical line.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.text;

namespace com.obnovan.simian
{
	internal sealed class ContinuationLineReader : java.lang.Object
	{
		/// <summary>
		/// The value the character iterator returns when it moves past either end of the text.
		/// </summary>
		private const char Done = '\uffff';

		private readonly LineNumberReader reader_;

		private int lineNumber_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContinuationLineReader(Reader reader)
		{
			reader_ = new LineNumberReader(reader);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public string ReadLogicalLine()
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			string text = reader_.readLine();
			if (text == null)
			{
				return null;
			}
			// The line number is taken before any continuation lines are read, so it points at the
			// first physical line.
			lineNumber_ = reader_.getLineNumber();
			bool continuation = false;
			while (true)
			{
				bool continues = false;
				// For example, an 80-character line with 'X' at index 71 keeps indexes 0 to 70 and
				// continues. A line of 71 characters or fewer never continues.
				if (text.Length > 71)
				{
					continues = text[71] != ' ';
					text = text.Substring(0, 71);
				}
				if (continuation)
				{
					// Math.Min keeps a short continuation line from throwing: a 10-character
					// continuation becomes empty.
					text = text.Substring(System.Math.Min(15, text.Length));
				}
				append(stringBuilder, text);
				continuation = continues;
				if (!continues)
				{
					break;
				}
				text = reader_.readLine();
				// If input ends where a continuation was expected, the text joined so far is
				// returned.
				if (text == null)
				{
					break;
				}
			}
			return stringBuilder.toString();
		}

		public int GetLineNumber()
		{
			return lineNumber_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void append(java.lang.StringBuilder builder, string text)
		{
			StringCharacterIterator iterator = new StringCharacterIterator(text);
			// Trailing spaces are trimmed by walking back from the end. An all-space or empty
			// string ends the walk at Done and appends nothing.
			char c = iterator.last();
			while (c == ' ')
			{
				c = iterator.previous();
			}
			if (c != Done)
			{
				// count is the number of characters up to and including the last non-space, so
				// only that many are copied.
				int count = iterator.getIndex() + 1;
				c = iterator.first();
				while (count > 0)
				{
					builder.append(java.lang.Character.toUpperCase(c));
					c = iterator.next();
					count--;
				}
			}
		}
	}
}
