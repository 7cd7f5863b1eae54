namespace com.obnovan.simian
{
	/// <summary>
	/// An open-addressing map from long keys to values, probing linearly; it doubles its slots
	/// when three quarters of them are in use.
	/// </summary>
	internal sealed class ElementStore : ByteSource
	{
		private const int InitialCapacity = 64;

		internal long[] Keys;

		internal object[] Values;

		private int used;

		public ElementStore() : this(InitialCapacity)
		{
		}

		private ElementStore(int capacity) : base(capacity)
		{
			Keys = new long[capacity];
			Values = new object[capacity];
		}

		public override void RemoveAt(int slot)
		{
			base.RemoveAt(slot);
			Values[slot] = null;
		}

		public object Get(long key)
		{
			int slot = FindSlot(key);
			return States[slot] == Full ? Values[slot] : null;
		}

		public void Put(long key, object value)
		{
			int slot = FindSlot(key);
			if (States[slot] != Full)
			{
				if (States[slot] == Free)
				{
					used++;
				}
				States[slot] = Full;
				Keys[slot] = key;
				size++;
			}
			Values[slot] = value;
			if (used * 4 >= Capacity() * 3)
			{
				Grow();
			}
		}

		/// <summary>
		/// The slot that holds the key, or else the first free or removed slot on its probe path.
		/// </summary>
		private int FindSlot(long key)
		{
			int slot = (int)(((ulong)key * 0x9E3779B97F4A7C15UL >> 32) % (ulong)Capacity());
			int reusable = -1;
			while (States[slot] != Free)
			{
				if (States[slot] == Full && Keys[slot] == key)
				{
					return slot;
				}
				if (States[slot] == Removed && reusable == -1)
				{
					reusable = slot;
				}
				slot = (slot + 1) % Capacity();
			}
			return reusable != -1 ? reusable : slot;
		}

		private void Grow()
		{
			ElementStore larger = new ElementStore(Capacity() * 2);
			for (int slot = 0; slot < Capacity(); slot++)
			{
				if (States[slot] == Full)
				{
					larger.Put(Keys[slot], Values[slot]);
				}
			}
			States = larger.States;
			Keys = larger.Keys;
			Values = larger.Values;
			used = larger.used;
		}
	}
}
