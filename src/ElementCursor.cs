/*
 * Backward cursor over an ElementStore that reads the long key and object value at its slot and
 * can overwrite the value in place.
 */
namespace com.obnovan.simian
{
	using global::System;
	using global::System.Runtime.CompilerServices;

	internal sealed class ElementCursor : ByteCursor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ElementCursor(ElementStore store) : base(store)
		{
			this.store = store;
		}

		public long GetLongElement()
		{
			// Meaningful only after MoveNext has placed the cursor on a full slot.
			return store.Keys[cursor];
		}

		public object GetElement()
		{
			return store.Values[cursor];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object ReplaceElement(object element)
		{
			// The previous value at this slot is returned.
			object result = GetElement();
			store.Values[cursor] = element;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MoveNext()
		{
			Advance();
		}

		private ElementStore store;
	}
}
