/*
 * Array-backed FIFO of FloodFillRange values: Dequeue advances head instead of shifting, and
 * Enqueue compacts and doubles the array only when the tail reaches the end.
 */
using System;

namespace FloodFill2 
{
	/// <summary>
	/// Class implementing a queue for FloodFillRangeQueue structs.
	/// This is basically just a queue interface on top of an array, implemented
	/// for speed and maintainability.  Compared to using Collections.Queue, you
	/// get a speed increase from the elimination of all the boxing and unboxing operations.
	/// </summary>
	public class FloodFillRangeQueue
	{
		FloodFillRange[] array;				// the internal array used for the queue
		int size;							// current number of elements in the queue
		int head;							// head index of the queue

		public int Count
		{
			get { return size; }
		}

		// constructor
		public FloodFillRangeQueue(): this(10000)
		{
		}

		public FloodFillRangeQueue(int initialSize)
		{
			array = new FloodFillRange[initialSize];
			head = 0;
			size = 0;
		}

		/// <summary>
		/// Get the head element of the queue for peeking
		/// </summary>

		public FloodFillRange First
		{
			get { return array[head]; }
		}

		/// <summary>
		/// Add a new element to the back of the queue
		/// </summary>
		public void Enqueue(ref FloodFillRange r)
		{
			// Growth is triggered even if dequeued slots at the front are free. Example: length 4,
			// head 3, size 1 gives 3+1 = 4, so the live item moves to index 0 of an 8-slot array
			// and the new one lands at index 1.
			if (size + head == array.Length) 
			{
				// expand array size by 2x if capacity is reached
				FloodFillRange[] temp = new FloodFillRange[2 * array.Length];
				Array.Copy(array, head, temp, 0, size);
				array = temp;
				head = 0;
			}
			array[head + size++] = r;
		}

		/// <summary>
		/// Remove and return the element at the head of the queue
		/// </summary>
		public FloodFillRange Dequeue ()
		{
			FloodFillRange result = new FloodFillRange();
			// An empty queue returns a default FloodFillRange rather than throwing, so callers
			// check Count to tell it apart from a real entry.
			if (size > 0) 
			{
				result = array[head];
				array [head] = new FloodFillRange();
				head++;
				size--;
			}
			return result;
		}
	}
}
