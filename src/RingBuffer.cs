/*
 * Keeps up to a fixed number of objects in a circular array, adding at the back and taking from
 * the front. oldest indexes the front, and the back is found by wrapping oldest + size.
 */
namespace com.obnovan.simian
{
	/// <summary>
	/// A first-in first-out buffer of fixed capacity; its iterator walks from the oldest element
	/// to the newest.
	/// </summary>
	internal sealed class RingBuffer : java.lang.Object
	{
		private readonly object[] elements;

		private int oldest;

		private int size;

		public RingBuffer(int capacity)
		{
			elements = new object[capacity];
		}

		public void Add(object element)
		{
			Guard.RequireTrue(size < elements.Length, "buffer is full");
			// With capacity 4, oldest 3 and size 2, the new element goes to slot (3 + 2) % 4 = 1.
			elements[(oldest + size) % elements.Length] = element;
			size++;
		}

		public object Remove()
		{
			if (size == 0)
			{
				throw new java.util.NoSuchElementException();
			}
			object element = elements[oldest];
			// Clearing the slot drops the buffer's reference to the removed object.
			elements[oldest] = null;
			oldest = (oldest + 1) % elements.Length;
			size--;
			return element;
		}

		public int Size()
		{
			return size;
		}

		public int Capacity()
		{
			return elements.Length;
		}

		public void Clear()
		{
			while (size > 0)
			{
				Remove();
			}
		}

		public java.util.Iterator GetIterator()
		{
			return new RingBuffer.RingBufferIterator(this);
		}

		internal sealed class RingBufferIterator : java.lang.Object, java.util.Iterator
		{
			private readonly RingBuffer buffer;

			private int index;

			public RingBufferIterator(RingBuffer buffer)
			{
				this.buffer = buffer;
			}

			public bool hasNext()
			{
				// Reads the buffer's live count and front, so an Add or Remove during a walk
				// changes what comes next.
				return index < buffer.size;
			}

			public object next()
			{
				if (!hasNext())
				{
					throw new java.util.NoSuchElementException();
				}
				return buffer.elements[(buffer.oldest + index++) % buffer.elements.Length];
			}

			public void remove()
			{
				throw new java.lang.UnsupportedOperationException();
			}
		}
	}
}
