/*
 * Drops every single-character write of an opening or closing curly brace, and all other
 * characters pass on unchanged.
 */
namespace com.obnovan.simian
{
	internal sealed class CurlyBraceFilter : ListenerDecorator
	{
		public CurlyBraceFilter(ICodeWriter writer) : base(writer)
		{
		}
		
		public override void Write(char c)
		{
			switch (c)
			{
				case '{':
				case '}':
					break;
				default:
					base.Write(c);
					break;
			}
		}
	}
}
