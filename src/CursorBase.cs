/*
 * Shared state for backward cursors over an IndexedCollection: the cursor starts at Capacity(),
 * past the last slot, and each Advance moves it to the index FindNextIndex picks. The recorded
 * size detects changes made outside Remove.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal abstract class CursorBase : java.lang.Object
	{
		protected internal IndexedCollection collection;
		protected internal int expectedModCount;
		protected internal int cursor;

		protected internal abstract int FindNextIndex();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool HasNext()
		{
			return FindNextIndex() >= 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Remove()
		{
			if (expectedModCount != collection.Size())
			{
				throw new java.util.ConcurrentModificationException();
			}
			collection.RemoveAt(cursor);
			// The cursor's own removal lowers the expected size so the next size check still
			// passes.
			expectedModCount--;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CursorBase(IndexedCollection collection)
		{
			this.collection = collection;
			expectedModCount = this.collection.Size();
			cursor = this.collection.Capacity();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void Advance()
		{
			cursor = FindNextIndex();
			// A negative index means no element remains, and the cursor stays negative.
			if (cursor < 0)
			{
				throw new java.util.NoSuchElementException();
			}
		}
	}
}
