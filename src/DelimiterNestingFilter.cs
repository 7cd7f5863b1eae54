/*
 * Tracks the nesting depth of one pair of delimiter characters and, while inside them, drops
 * newlines and int writes. The delimiters themselves are always forwarded. Depth is clamped at
 * zero, so a stray closer at depth zero is forwarded and leaves the depth at zero.
 */
namespace com.obnovan.simian
{
	internal class DelimiterNestingFilter : ListenerDecorator
	{
		private char open;
		private char close;
		private int depth;
		
		private bool IsNested()
		{
			return this.depth > 0;
		}
		
		public DelimiterNestingFilter(char open, char close, ICodeWriter writer) : base(writer)
		{
			this.open = open;
			this.close = close;
		}
		
		public override void Write(int value)
		{
			if (!this.IsNested())
			{
				base.Write(value);
			}
		}
		
		public override void Write(char c)
		{
			if (c == this.open)
			{
				this.depth++;
			}
			else
			{
				if (c == this.close)
				{
					this.depth--;
					if (this.depth < 0)
					{
						this.depth = 0;
					}
				}
			}
			base.Write(c);
		}
		
		public override void NewLine()
		{
			if (!this.IsNested())
			{
				base.NewLine();
			}
		}
	}
}
