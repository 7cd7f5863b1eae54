/*
 * Represents a hashed range of lines from one source file as a node in a doubly linked chain, with
 * up to two parent links to merged blocks that cover it. The constructor links the new node after
 * its predecessor. SetPredecessor and SetSuccessor call each other so both ends of a link stay in
 * agreement. Detach unlinks the node from its chain and asks each parent to drop it as a child.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal class BlockNode : java.lang.Object, Block
	{
		public SourceFile getSourceFile() { return sourceFile; }
		public int getStartLineNumber() { return startLineNumber; }
		public int getEndLineNumber() { return endLineNumber; }
		private SourceFile sourceFile;
		private int startLineNumber;
		private int endLineNumber;
		private long hash;
		public long GetHash() { return hash; }
		/// <summary>
		/// Subsumed means at least one merged block currently holds this node as a child.
		/// </summary>
		public bool isSubsumed() { return firstParent != null || secondParent != null; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Detach()
		{
			// Through the mutual setters, clearing both links also clears the matching back-links
			// on each neighbour.
			SetSuccessor(null);
			SetPredecessor(null);
			if (firstParent != null)
			{
				firstParent.RemoveChild(this);
			}
			if (secondParent != null)
			{
				secondParent.RemoveChild(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void AddParent(BlockNode parent)
		{
			// Parents fill the first free slot, and a third parent fails, so a block belongs to at
			// most two merged blocks.
			Guard.RequireTrue(parent != null, "block can't be null");
			if (firstParent == null)
			{
				firstParent = parent;
				return;
			}
			if (secondParent == null)
			{
				secondParent = parent;
				return;
			}
			Guard.Fail("Already two parents");
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void RemoveParent(Block parent)
		{
			Guard.RequireNotNull(parent, "block");
			if (firstParent == parent)
			{
				firstParent = null;
				return;
			}
			if (secondParent == parent)
			{
				secondParent = null;
				return;
			}
			Guard.Fail("Not a parent");
		}
		private BlockNode predecessor;
		private BlockNode successor;
		private BlockNode firstParent;
		private BlockNode secondParent;

		public bool IsRoot()
		{
			return predecessor == null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasSuccessor()
		{
			return GetSuccessor() != null;
		}

		public BlockNode GetSuccessor()
		{
			return successor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPredecessor(BlockNode block)
		{
			// This equality check ends the mutual recursion: when block.SetSuccessor(this) calls
			// back here, predecessor already equals block and the call returns.
			if (predecessor == block)
			{
				return;
			}
			BlockNode previous = predecessor;
			predecessor = block;
			if (previous != null)
			{
				previous.SetSuccessor(null);
			}
			if (block != null)
			{
				block.SetSuccessor(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSuccessor(BlockNode block)
		{
			if (successor == block)
			{
				return;
			}
			BlockNode previous = successor;
			successor = block;
			if (previous != null)
			{
				previous.SetPredecessor(null);
			}
			if (block != null)
			{
				block.SetPredecessor(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void RemoveChild(Block block)
		{
			Guard.Fail("No children");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockNode(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, BlockNode predecessor)
		{
			Guard.RequireNotNull(sourceFile, "sourceFile");
			this.sourceFile = sourceFile;
			this.startLineNumber = startLineNumber;
			this.endLineNumber = endLineNumber;
			this.hash = hash;
			// Besides linking, this clears the predecessor link of whatever node followed the
			// given predecessor before.
			SetPredecessor(predecessor);
		}
	}
}
