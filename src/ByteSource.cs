namespace com.obnovan.simian
{
	/// <summary>
	/// An indexed collection that keeps one state byte per slot: 0 for a slot never used, 1 for a
	/// full slot and 2 for a slot whose entry was removed.
	/// </summary>
	internal abstract class ByteSource : IndexedCollection
	{
		protected internal const byte Free = 0;

		protected internal const byte Full = 1;

		protected internal const byte Removed = 2;

		protected internal byte[] States;

		protected internal int size;

		public ByteSource(int capacity)
		{
			States = new byte[capacity];
		}

		public override int Capacity()
		{
			return States.Length;
		}

		public override int Size()
		{
			return size;
		}

		public override void RemoveAt(int slot)
		{
			States[slot] = Removed;
			size--;
		}
	}
}
