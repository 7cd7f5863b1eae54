/*
 * Passes each line from a line reader to a code writer as raw text, written after its line number
 * and followed by a line break. It returns the reader's final line number.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.obnovan.simian
{
	public class CobolParser : java.lang.Object, IStreamParser
	{
		private readonly ICodeWriter handlerBase_;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CobolParser(ICodeWriter handlerBase)
		{
			handlerBase_ = handlerBase;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public virtual int parse(CobolLineReader reader)
		{
			string text;
			while (true)
			{
				text = reader.readLine();
				if (text == null)
				{
					break;
				}
				handlerBase_.Write(reader.getLineNumber());
				handlerBase_.WriteRaw(text);
				handlerBase_.NewLine();
			}
			// The loop ends on the first null line, so empty input makes no writer calls and
			// returns whatever line number the reader then reports.
			return reader.getLineNumber();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		public virtual int parse(java.io.Reader r)
		{
			// Wraps the stream so that both overloads share the same loop.
			return parse(new CobolLineReader(r));
		}
	}
}
