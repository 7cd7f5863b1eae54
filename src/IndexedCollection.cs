namespace com.obnovan.simian
{
	/// <summary>
	/// A collection of numbered slots that a cursor walks from the slot count down to zero.
	/// </summary>
	internal abstract class IndexedCollection : java.lang.Object
	{
		/// <summary>
		/// The number of slots, where a cursor starts.
		/// </summary>
		public abstract int Capacity();

		/// <summary>
		/// The number of entries; a cursor compares it to spot a change made behind its back.
		/// </summary>
		public abstract int Size();

		/// <summary>
		/// Removes the entry in the given slot.
		/// </summary>
		public abstract void RemoveAt(int slot);
	}
}
