/*
 * Intercepts raw text that ends in a single quote. A lone quote is written as one character, and
 * character-literal text has its quoted content passed to Write with a double-quote character.
 * Other text passes through unchanged.
 */
using System;
namespace com.obnovan.simian
{
	internal sealed class SingleQuoteEscapingWriter : ListenerDecorator
	{
		public SingleQuoteEscapingWriter(ICodeWriter writer) : base(writer)
		{
		}
		
		private bool IsCharacterLiteral(string value, int offset)
		{
			return HasCharacterPrefix(value, offset) || HasQuotePrefix(value, offset);
		}
		
		private bool HasCharacterPrefix(string value, int offset)
		{
			return offset < value.Length && value[offset] == 'C';
		}
		
		private bool HasQuotePrefix(string value, int offset)
		{
			return offset < value.Length && value[offset] == '\'';
		}
		
		public override void WriteRaw(string value)
		{
			if (value.EndsWith("'", StringComparison.Ordinal))
			{
				if (value.Length == 1)
				{
					base.Write('\'');
				}
				else
				{
					// A leading '=' is skipped before the literal check.
					int offset = value.StartsWith("=", StringComparison.Ordinal) ? 1 : 0;
					if (IsCharacterLiteral(value, offset))
					{
						int start = value.IndexOf('\'') + 1;
						// For C'x', start is 2 and the length 4-1-2 is 1, giving x.
						base.Write(value.Substring(start, value.Length - 1 - start), '"');
						return;
					}
				}
			}
			base.WriteRaw(value);
		}
	}
}
