/*
 * Counts how deeply the lines fed in sit inside blocks bounded by start and end markers. Nested
 * starts each raise the depth, so the outer block closes only at its matching end.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace com.obnovan.simian
{
	internal sealed class BlockNestingTracker : java.lang.Object
	{
		private readonly BlockMarkers markers_;

		private int ignoreBlockDepth_;

		public bool IsInBlock()
		{
			return ignoreBlockDepth_ > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockNestingTracker(BlockMarkers markers)
		{
			Guard.RequireNotNull(markers, "markers");
			markers_ = markers;
		}

		/// <summary>
		/// Start and end marker lines always return true, and other lines return true only while
		/// the depth is above 0. An unmatched end clamps the depth at 0, so start, end, end leaves
		/// it at 0 rather than -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Track(CharSequence text)
		{
			if (markers_.isStart(text))
			{
				ignoreBlockDepth_++;
			}
			else if (markers_.isEnd(text))
			{
				ignoreBlockDepth_--;
				if (ignoreBlockDepth_ < 1)
				{
					ignoreBlockDepth_ = 0;
				}
			}
			else
			{
				return IsInBlock();
			}
			return true;
		}
	}
}
