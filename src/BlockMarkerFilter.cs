/*
 * Suppresses everything written to the wrapped writer while a marker-delimited block is open. Only
 * plain-string writes reach the tracker, through Track, and a true result drops that text. Every
 * other write, including newlines, checks IsInBlock and is dropped while it reports true.
 */
namespace com.obnovan.simian
{
	internal sealed class BlockMarkerFilter : ListenerDecorator
	{
		private BlockNestingTracker tracker;
		
		public BlockMarkerFilter(ICodeWriter writer, BlockMarkers markers) : base(writer)
		{
			this.tracker = new BlockNestingTracker(markers);
		}
		
		public override void Write(int i)
		{
			if (!this.tracker.IsInBlock())
			{
				base.Write(i);
			}
		}
		
		public override void Write(double d)
		{
			if (!this.tracker.IsInBlock())
			{
				base.Write(d);
			}
		}
		
		public override void Write(string s, int i)
		{
			if (!this.tracker.IsInBlock())
			{
				base.Write(s, i);
			}
		}
		
		public override void Write(string s, char c)
		{
			if (!this.tracker.IsInBlock())
			{
				base.Write(s, c);
			}
		}
		
		public override void Write(string text)
		{
			if (!this.tracker.Track(java.lang.CharSequence.Cast(text)))
			{
				base.Write(text);
			}
		}
		
		public override void Write(char chr)
		{
			if (!this.tracker.IsInBlock())
			{
				base.Write(chr);
			}
		}
		
		public override void NewLine()
		{
			if (!this.tracker.IsInBlock())
			{
				base.NewLine();
			}
		}
	}
}
