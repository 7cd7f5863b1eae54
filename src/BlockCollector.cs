namespace com.obnovan.simian
{
	/// <summary>
	/// Files every block under its hash and, once a listener is added, finds the duplicates: hashes
	/// held by one block only are dropped, and neighbouring duplicate blocks are merged level by
	/// level, each level one line longer than the one below it, until no merge repeats.
	/// </summary>
	internal sealed class BlockCollector : java.lang.Object, ICheckContext
	{
		private readonly int threshold_;

		private readonly ElementStore blocks_;

		private readonly java.util.Map sourceFiles_;

		public BlockCollector(int threshold)
		{
			threshold_ = threshold;
			blocks_ = new ElementStore();
			sourceFiles_ = new java.util.HashMap();
		}

		public SourceFile GetSourceFile(string filename)
		{
			SourceFile sourceFile = (SourceFile)sourceFiles_.get(filename);
			if (sourceFile == null)
			{
				sourceFile = new SourceFile(filename);
				sourceFiles_.put(filename, sourceFile);
			}
			return sourceFile;
		}

		public Block CreateBlock(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, Block previous)
		{
			BlockNode block = new BlockNode(sourceFile, startLineNumber, endLineNumber, hash, (BlockNode)previous);
			FileBlock(blocks_, block);
			return block;
		}

		/// <summary>
		/// Reports every duplicate found so far: each level's hashes that still hold a block not
		/// taken into a longer duplicate make one set, of threshold + level lines.
		/// </summary>
		public void AddListener(AuditListener listener)
		{
			Guard.RequireNotNull(listener, "listener");
			java.util.List levels = new java.util.LinkedList();
			ElementStore level = blocks_;
			while (DropUnique(level))
			{
				levels.add(level);
				level = Merge(level);
			}
			for (int index = 0; index < levels.size(); index++)
			{
				ElementCursor cursor = new ElementCursor((ElementStore)levels.get(index));
				while (cursor.HasNext())
				{
					cursor.MoveNext();
					BlockStack stack = (BlockStack)cursor.GetElement();
					if (HasUnsubsumedBlock(stack))
					{
						listener.startSet(threshold_ + index);
						java.util.Iterator iterator = stack.GetIterator();
						while (iterator.hasNext())
						{
							listener.block((Block)iterator.next());
						}
						listener.endSet(null);
					}
				}
			}
		}

		private static void FileBlock(ElementStore store, BlockNode block)
		{
			BlockStack stack = (BlockStack)store.Get(block.GetHash());
			if (stack == null)
			{
				stack = new BlockStack();
				store.Put(block.GetHash(), stack);
			}
			stack.Push(block);
		}

		/// <summary>
		/// Detaches and removes every hash held by one block only, and tells whether any is left.
		/// </summary>
		private static bool DropUnique(ElementStore store)
		{
			ElementCursor cursor = new ElementCursor(store);
			while (cursor.HasNext())
			{
				cursor.MoveNext();
				BlockStack stack = (BlockStack)cursor.GetElement();
				if (stack.HasAtMostOneBlock())
				{
					stack.DetachAll();
					cursor.Remove();
				}
			}
			return store.Size() > 0;
		}

		/// <summary>
		/// Joins each block to its successor, walking every chain from its root, and files the
		/// merges by hash in a fresh store.
		/// </summary>
		private static ElementStore Merge(ElementStore store)
		{
			ElementStore merges = new ElementStore();
			ElementCursor cursor = new ElementCursor(store);
			while (cursor.HasNext())
			{
				cursor.MoveNext();
				java.util.Iterator iterator = ((BlockStack)cursor.GetElement()).GetIterator();
				while (iterator.hasNext())
				{
					BlockNode block = (BlockNode)iterator.next();
					if (block.IsRoot())
					{
						BlockNode merge = null;
						for (; block.HasSuccessor(); block = block.GetSuccessor())
						{
							merge = MergedBlock.Join(merge, block, block.GetSuccessor());
							FileBlock(merges, merge);
						}
					}
				}
			}
			return merges;
		}

		private static bool HasUnsubsumedBlock(BlockStack stack)
		{
			java.util.Iterator iterator = stack.GetIterator();
			while (iterator.hasNext())
			{
				if (!((Block)iterator.next()).isSubsumed())
				{
					return true;
				}
			}
			return false;
		}
	}
}
