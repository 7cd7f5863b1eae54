/*
 * Block spanning two blocks: Join creates it from the top block's start line to the bottom block's
 * end line with their combined hash, links it after a predecessor and registers it as a parent of
 * both children. Detach removes both the chain links and the parent links.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal sealed class MergedBlock : BlockNode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BlockNode Join(BlockNode predecessor, BlockNode top, BlockNode bottom)
		{
			Guard.RequireNotNull(top, "top");
			Guard.RequireNotNull(bottom, "bottom");
			MergedBlock merged = new MergedBlock(top.getSourceFile(), top.getStartLineNumber(), bottom.getEndLineNumber(), HashCombiner.CombineHash(top.GetHash(), bottom.GetHash()), predecessor, top, bottom);
			top.AddParent(merged);
			bottom.AddParent(merged);
			return merged;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private MergedBlock(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, BlockNode predecessor, BlockNode top, BlockNode bottom) : base(sourceFile, startLineNumber, endLineNumber, hash, predecessor)
		{
			this.top = top;
			this.bottom = bottom;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Detach()
		{
			base.Detach();
			// Each child drops its link back to this block, and nulling the fields stops a second
			// Detach from repeating it.
			if (top != null)
			{
				top.RemoveParent(this);
				top = null;
			}
			if (bottom != null)
			{
				bottom.RemoveParent(this);
				bottom = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void RemoveChild(Block block)
		{
			Guard.RequireNotNull(block, "block");
			// Reached from a child's Detach; only that child's slot is cleared and the other child
			// stays.
			if (top == block)
			{
				top = null;
				return;
			}
			if (bottom == block)
			{
				bottom = null;
				return;
			}
			Guard.Fail("Not a child");
		}

		private BlockNode top;

		private BlockNode bottom;
	}
}
