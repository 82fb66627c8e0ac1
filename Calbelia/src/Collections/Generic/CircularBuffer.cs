using System;

namespace Calbelia.Collections.Generic
{
    /// <summary>
    /// Circular buffer data structure with limited size.
    /// Provides both stack (LIFO) and queue (FIFO) semantics
    /// </summary>
    /// <example>
    ///    CircularBuffer buffer = new CircularBuffer(3);
    /// 
    ///    buffer.Push("C");
    ///    buffer.Push("B");
    ///    buffer.Push("A");
    ///
    ///    // buffer now contains A - B - C
    ///    Console.WriteLine( buffer.Peek() );  // A
    ///    Console.WriteLine( buffer.Queue() ); // C
    ///    
    ///    buffer.Pop();  // buffer now contains B - C
    ///    buffer.Pop();  // buffer now contains C
    /// 
    ///    buffer.Dequeue();  // buffer is now empty
    /// 
    ///    buffer.Push("Z");
    ///    buffer.Push("Y");
    ///    buffer.Push("X");
    /// 
    ///    // circular buffer now contains X - Y - Z
    ///    buffer.Clear();    // removes all
    /// </example>

    public class CircularBuffer<T>
    {
        #region Private Fields
      
        /// <summary>
        /// Invariant: m_count items sit from m_firstItemIndex up to m_nextFreeSlotIndex, wrapping
        /// modulo MaxSize.
        /// </summary>
        private int     m_count;
        private int     m_firstItemIndex;
        private int     m_nextFreeSlotIndex;

        private System.Array m_circularBuffer; 
    
        #endregion

        #region Construction - Destruction

        public CircularBuffer(int maxSize)
        {
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(maxSize > 0);

            m_circularBuffer = System.Array.CreateInstance(typeof(T), maxSize);
            
            Clear();
        }

        #endregion

        #region Public Properties

        public int MaxSize
        {
            get
            {
                return m_circularBuffer.Length;
            }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
        }

        #endregion

        #region Public Methods
        
        // view the element on the top (stack semantics)
        // 
        // Stack -> Peek:  
        // A
        // B
        // C
        // ---
        // Peek -> "A"

        public T Peek()
        {            
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(!Empty);

            // Adding MaxSize keeps the index non-negative; with MaxSize 3 and next slot 0 the top
            // is slot 2.
            return (T)(m_circularBuffer.GetValue((m_nextFreeSlotIndex - 1 + MaxSize) % MaxSize));
        }


        // view the element on the bottom (queueing sematics)
        // 
        // Bottom -> Queue:  
        // A
        // B
        // C
        // ---
        // Queue -> "C"

        public T Queue()
        {
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(!Empty);

            return (T)(m_circularBuffer.GetValue(m_firstItemIndex));
        }

        public bool Empty
        {
            get
            {
                return Count == 0;
            }
        }

        public bool Full
        {
            get
            {
                return Count == MaxSize;
            }
        }

        public void Clear()
        {
            m_firstItemIndex    = 0;
            m_nextFreeSlotIndex = 0;
            m_count             = 0;
        }

        // push element on the top (stack semantics)
        //
        // C
        //          B
        //          A
        //          -->
        // Stack (MaxSize==3, Count==2)  -> Push "C"

        public void Push( T item )
        {
            // When full, the oldest item is dropped by advancing the start index, so the new item
            // overwrites it.
            if (Full)
            {
                m_firstItemIndex = (m_firstItemIndex + 1) % MaxSize;
            }
            m_circularBuffer.SetValue(item, m_nextFreeSlotIndex);
            m_nextFreeSlotIndex = (m_nextFreeSlotIndex + 1) % MaxSize;
            // Count never exceeds MaxSize; a push into a full buffer leaves it unchanged.
            m_count = Math.Min(MaxSize, m_count + 1);
        }

        // pop and return element from the top (stack semantics)
        //
        //          A
        //          B
        //          C
        //          -->
        // Stack <- Pop:
        // Stack        "A"


        public T Pop()
        {
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(!Empty);

            int topSlotIndex = (m_nextFreeSlotIndex - 1 + MaxSize) % MaxSize;
            
            T item = (T)(m_circularBuffer.GetValue(topSlotIndex));

            // The popped slot becomes the next free slot; its value stays in the array until
            // overwritten.
            m_nextFreeSlotIndex = topSlotIndex;
            m_count -= 1;
            return item;
        }

        // pop and return element from the bottom (queueing semantics)
        // 
        // A
        // B
        // C
        // ----
        // Dequeue - C

        public T Dequeue()
        {
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(!Empty);

            T item = (T)(m_circularBuffer.GetValue(m_firstItemIndex));
            
            // Advances from the bottom, wrapping from the last slot to 0.
            m_firstItemIndex = ( m_firstItemIndex + 1)  % MaxSize;

            m_count -= 1;

            return item;
        }
        #endregion
    }
}
