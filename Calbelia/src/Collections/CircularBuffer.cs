namespace Calbelia.Collections
{
    using System;

    using Require = Calbelia.Diagnostics.DesignByContract.Require;

    /// <summary>
    /// Circular buffer implementation.
    /// </summary>
    public class CircularBuffer
    {
        /// <summary>
        /// Items run from m_firstItemIndex forward, wrapping, for m_count slots;
        /// m_nextFreeSlotIndex is one past the newest.
        /// </summary>
        private Array m_circularBuffer;
        private int m_count;
        private int m_firstItemIndex;
        private int m_nextFreeSlotIndex;

        /// <summary>
        /// Constructs a circular buffer with the specified maximum size.
        /// </summary>
        /// <param name="maxSize"></param>
        public CircularBuffer(int maxSize)
        {
            Require.IsTrue(maxSize > 0);
            this.m_circularBuffer = Array.CreateInstance(typeof(object), maxSize);
            // Only resets the indices; old references stay in the array until they are
            // overwritten.
            this.Clear();
        }

        /// <summary>
        /// Gets the maximum capacity of the buffer.
        /// </summary>
        public int MaxSize
        {
            get
            {
                return this.m_circularBuffer.Length;
            }
        }

        /// <summary>
        /// Gets the number of elements in the buffer.
        /// </summary>
        public int Count
        {
            get
            {
                return this.m_count;
            }
        }

        /// <summary>
        /// Returns the last item on the buffer without removing it.
        /// </summary>
        public object Peek()
        {
            Require.IsTrue(!this.Empty);
            // The newest item sits just before the next free slot; adding MaxSize keeps the index
            // non-negative when the free slot is 0.
            return this.m_circularBuffer.GetValue((this.m_nextFreeSlotIndex - 1 + this.MaxSize) % this.MaxSize);
        }

        /// <summary>
        /// Returns the first item on the buffer without removing it.
        /// </summary>
        public object Queue()
        {
            Require.IsTrue(!this.Empty);
            return this.m_circularBuffer.GetValue(this.m_firstItemIndex);
        }

        /// <summary>
        /// Returns true when the buffer is empty, false otherwise.
        /// </summary>
        public bool Empty
        {
            get
            {
                return this.Count == 0;
            }
        }

        /// <summary>
        /// Returns true when the buffer is full, false otherwise.
        /// </summary>
        public bool Full
        {
            get
            {
                return this.Count == this.MaxSize;
            }
        }

        /// <summary>
        /// Wipe out the buffer.
        /// </summary>
        public void Clear()
        {
            this.m_firstItemIndex = 0;
            this.m_nextFreeSlotIndex = 0;
            this.m_count = 0;
        }

        /// <summary>
        /// Last in first out insertion.
        /// </summary>
        public void Push(object item)
        {
            // When full the oldest item is dropped by moving the start forward, because the write
            // below lands on its slot.
            if (this.Full)
            {
                this.m_firstItemIndex = (this.m_firstItemIndex + 1) % this.MaxSize;
            }
            this.m_circularBuffer.SetValue(item, this.m_nextFreeSlotIndex);
            this.m_nextFreeSlotIndex = (this.m_nextFreeSlotIndex + 1) % this.MaxSize;
            // Stays at MaxSize once full, since an overwrite adds one item and drops one.
            this.m_count = Math.Min(this.MaxSize, this.m_count + 1);
        }

        /// <summary>
        /// Last in first out retrieve.
        /// </summary>
        public object Pop()
        {
            Require.IsTrue(!this.Empty);
            // Pop takes the newest item; Dequeue takes the oldest, so the buffer works as either a
            // stack or a queue.
            int nextIndex = (this.m_nextFreeSlotIndex - 1 + this.MaxSize) % this.MaxSize;
            object obj = this.m_circularBuffer.GetValue(nextIndex);
            this.m_nextFreeSlotIndex = nextIndex;
            this.m_count--;
            return obj;
        }

        /// <summary>
        /// First in first out retrieve.
        /// </summary>
        public object Dequeue()
        {
            Require.IsTrue(!this.Empty);
            object obj = this.m_circularBuffer.GetValue(this.m_firstItemIndex);
            this.m_firstItemIndex = (this.m_firstItemIndex + 1) % this.MaxSize;
            this.m_count--;
            return obj;
        }
    }
}
