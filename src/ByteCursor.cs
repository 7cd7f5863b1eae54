/*
 * Cursor over a ByteSource that steps backwards from its position to the nearest slot whose state
 * marker is ByteSource.Full.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal abstract class ByteCursor : CursorBase
	{
		protected internal ByteSource source;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ByteCursor(ByteSource source) : base(source)
		{
			this.source = source;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal sealed override int FindNextIndex()
		{
			if (expectedModCount != source.Size())
			{
				throw new java.util.ConcurrentModificationException();
			}
			byte[] markers = source.States;
			int index = cursor - 1;
			// Starting at cursor - 1 means a search returns -1 once no full slot remains below the
			// position.
			while (index >= 0 && markers[index] != ByteSource.Full)
			{
				index--;
			}
			return index;
		}
	}
}
