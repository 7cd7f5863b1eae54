/*
 * Keeps BlockNode references in a singly linked last-in-first-out list, where each push wraps the
 * block in a node pointing at the previous top. Iteration walks from the newest block downward,
 * and DetachAll uses it to detach each block before dropping the whole list.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal sealed class BlockStack : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockStack()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Push(BlockNode block)
		{
			Guard.RequireNotNull(block, "block");
			top = new BlockStack.BlockStackNode(top, block);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DetachAll()
		{
			// The iterator captures the current top node, and detaching a block does not touch
			// this stack's nodes, so each pushed block is visited once.
			java.util.Iterator iterator = this.GetIterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				BlockNode block = (BlockNode)iterator.next();
				block.Detach();
			}
			top = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public java.util.Iterator GetIterator()
		{
			return new BlockStack.BlockStackIterator(top);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasAtMostOneBlock()
		{
			// True for an empty stack or for one whose top node has nothing below it.
			return top == null || !top.HasBelow();
		}

		private BlockStack.BlockStackNode top;

		internal sealed class BlockStackNode : java.lang.Object
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public BlockStackNode(BlockStack.BlockStackNode below, BlockNode block)
			{
				Guard.RequireNotNull(block, "block");
				this.below = below;
				this.block = block;
			}

			public bool HasBelow()
			{
				return below != null;
			}

			public BlockStack.BlockStackNode GetBelow()
			{
				return below;
			}

			public BlockNode GetBlock()
			{
				return block;
			}

			private BlockStack.BlockStackNode below;

			private BlockNode block;
		}

		internal sealed class BlockStackIterator : java.lang.Object, java.util.Iterator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public BlockStackIterator(BlockStack.BlockStackNode start)
			{
				current = start;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void remove()
			{
				// Removal through the iterator is rejected; the list only empties through
				// DetachAll.
				throw new java.lang.UnsupportedOperationException();
			}

			public bool hasNext()
			{
				return current != null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public object next()
			{
				if (current != null)
				{
					BlockNode result = current.GetBlock();
					current = current.GetBelow();
					return result;
				}
				throw new java.util.NoSuchElementException();
			}

			private BlockStack.BlockStackNode current;
		}
	}
}
