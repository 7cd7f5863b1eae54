using System;
namespace com.obnovan.simian
{
	internal sealed class EqualsEscapingWriter : ListenerDecorator
	{
		public EqualsEscapingWriter(ICodeWriter writer) : base(writer)
		{
		}
		
		private void WriteEqualsToken(string value)
		{
			if ("=begin".Equals(value) || "=end".Equals(value))
			{
				base.Write(value, ICodeWriter.Keyword);
			}
			else
			{
				WriteSplitAtEquals(value);
			}
		}
		
		private void WriteSplitAtEquals(string value)
		{
			int start = 0;
			int equals = value.IndexOf('=');
			while (equals != -1)
			{
				WriteRange(value, start, equals);
				base.Write('=');
				start = equals + 1;
				equals = value.IndexOf('=', equals + 1);
			}
			WriteRange(value, start, value.Length);
		}
		
		private void WriteRange(string value, int start, int end)
		{
			if (start < end)
			{
				base.Write(value.Substring(start, end - start), ICodeWriter.Word);
			}
		}
		
		public override void Write(string value, int kind)
		{
			if (value.IndexOf('=') != -1)
			{
				WriteEqualsToken(value);
			}
			else
			{
				base.Write(value, kind);
			}
		}
	}
}
