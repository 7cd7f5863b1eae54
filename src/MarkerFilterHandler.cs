/*
 * Forwards a line to the wrapped handler only when its BlockNestingTracker returns false for that
 * line.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal sealed class MarkerFilterHandler : DecoratingLineHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarkerFilterHandler(ILineHandler decorated, BlockMarkers markers) : base(decorated)
		{
			tracker = new BlockNestingTracker(markers);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Visit(int lineNumber, HashingStringBuilder line)
		{
			java.lang.CharSequence text = java.lang.CharSequence.Cast(line);
			// Track runs on every line, including dropped ones, so the tracker's state follows the
			// whole stream.
			if (!tracker.Track(text))
			{
				base.Visit(lineNumber, line);
			}
		}

		private BlockNestingTracker tracker;
	}
}
