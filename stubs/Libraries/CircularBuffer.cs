// Stand-in for Pure.Daq's CircularBuffer<T>: a ring buffer of fixed capacity that overwrites the oldest
// items when full. DHHouse keeps the last 10 s of microphone samples in one (filled from the recording
// thread, read by the announcement animation), which also builds its output in another.
using System;

namespace Pure.Daq.Utils
{
	public class CircularBuffer<T>
	{
		private readonly T[] items;
		private int head;
		private int length;

		public CircularBuffer(uint capacity)
		{
			items = new T[capacity];
		}

		public void Enqueue(T[] data)
		{
			lock (items)
			{
				foreach (T item in data)
				{
					if (items.Length == 0)
					{
						return;
					}
					items[(head + length) % items.Length] = item;
					if (length < items.Length)
					{
						length++;
					}
					else
					{
						head = (head + 1) % items.Length;
					}
				}
			}
		}

		// Moves the oldest items into dest, as many as it holds and dest has room for.
		public void Dequeue(T[] dest)
		{
			lock (items)
			{
				int n = Math.Min(dest.Length, length);
				for (int i = 0; i < n; i++)
				{
					dest[i] = items[(head + i) % items.Length];
				}
				head = n == 0 ? head : (head + n) % items.Length;
				length -= n;
			}
		}

		public int GetLength()
		{
			lock (items)
			{
				return length;
			}
		}

		public void Clear()
		{
			lock (items)
			{
				head = 0;
				length = 0;
			}
		}
	}
}
