namespace com.obnovan.simian
{
	/// <summary>
	/// An open-addressing map from long keys to values, probing linearly; it doubles its slots
	/// when three quarters of them are in use.
	/// </summary>
	internal sealed class ElementStore : ByteSource
	{
		private const int InitialCapacity = 64;

		internal long[] K;

		internal object[] M;

		private int used;

		public ElementStore() : this(InitialCapacity)
		{
		}

		private ElementStore(int capacity) : base(capacity)
		{
			K = new long[capacity];
			M = new object[capacity];
		}

		public override void B(int slot)
		{
			base.B(slot);
			M[slot] = null;
		}

		public object Get(long key)
		{
			int slot = FindSlot(key);
			return I[slot] == Full ? M[slot] : null;
		}

		public void Put(long key, object value)
		{
			int slot = FindSlot(key);
			if (I[slot] != Full)
			{
				if (I[slot] == Free)
				{
					used++;
				}
				I[slot] = Full;
				K[slot] = key;
				size++;
			}
			M[slot] = value;
			if (used * 4 >= C() * 3)
			{
				Grow();
			}
		}

		/// <summary>
		/// The slot that holds the key, or else the first free or removed slot on its probe path.
		/// </summary>
		private int FindSlot(long key)
		{
			int slot = (int)(((ulong)key * 0x9E3779B97F4A7C15UL >> 32) % (ulong)C());
			int reusable = -1;
			while (I[slot] != Free)
			{
				if (I[slot] == Full && K[slot] == key)
				{
					return slot;
				}
				if (I[slot] == Removed && reusable == -1)
				{
					reusable = slot;
				}
				slot = (slot + 1) % C();
			}
			return reusable != -1 ? reusable : slot;
		}

		private void Grow()
		{
			ElementStore larger = new ElementStore(C() * 2);
			for (int slot = 0; slot < C(); slot++)
			{
				if (I[slot] == Full)
				{
					larger.Put(K[slot], M[slot]);
				}
			}
			I = larger.I;
			K = larger.K;
			M = larger.M;
			used = larger.used;
		}
	}
}
