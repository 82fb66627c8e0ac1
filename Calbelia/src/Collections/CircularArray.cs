namespace Calbelia.Collections
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Circular buffer class used to support a sliding window in either direction.  The window remains a constant size
    /// but the window may be positioned at any location.  Indexes into the circular array are considered linear and are
    /// at offset zero when at their base position.  The sliding window is a logical window into a static array whose
    /// size equals windowSize.  When referencing locations in the circular array, the index used is not relative to the
    /// start of the window.  Item physical locations may also be obtained by using conversion methods.
    /// </summary>
    public class CircularArray
    {
        /// <summary>
        /// Raised for each non-null item overwritten or cleared, including those dropped when the
        /// window slides.
        /// </summary>
        public event ItemHandler ItemRemoved;
        public event ItemHandler ItemAdded;

        /// <summary>
        /// Physical storage with one slot per window position; linear index i always lives at slot
        /// i % Length.
        /// </summary>
        private object[] m_array;
        private int m_linearOffset = 0;
        private bool m_unidirectional = false;

        /// <summary>
        /// Unidirectional arrays can only grow in one direction.  Once a value is written to the array at a position,
        /// requests to write to a previous location will cause an exception.  Otherwise requests can slide the offset in
        /// either direction.
        /// </summary>
        /// <param name="windowSize">Total of visible array index elements.</param>
        /// <param name="unidirectional">True for unidirectional arrays and false for bidirectional arrays.</param>
        public CircularArray(int windowSize, bool unidirectional)
        {
            m_array = new object[windowSize];
            m_unidirectional = unidirectional;
        }

        /// <summary>
        /// Bidirectional arrays can grow in either direction.  Requests to write to a location left of the offset or
        /// right of (offset + size - 1) will result in the window being shifted.
        /// </summary>
        /// <param name="windowSize">Total of visible array index elements.</param>
        public CircularArray(int windowSize) : this(windowSize, false) { }

        /// <summary>
        /// Read/write to the circular array.  Bidirectional arrays slide the window to accomodate writes that lie outside
        /// the window.  Unidirectional arrays will only slide to the right and will fail writes to the left of the
        /// window.
        /// </summary>
        public object this[int linearIndex]
        {
            get
            {
                return m_array[this.Linear2Array(linearIndex)];
            }
            set
            {
                // A write left of the window either fails on a unidirectional array or slides the
                // window so the written index becomes the new start.
                if (linearIndex < m_linearOffset)
                {
                    if (m_unidirectional)
                    {
                        throw new IndexOutOfRangeException();
                    }
                    this.SetOffset(linearIndex);
                }
                else if (linearIndex >= m_linearOffset + m_array.Length)
                {
                    // A write right of the window slides it so the written index becomes the last
                    // visible slot, e.g. size 4, offset 0, write at 6 gives offset 3 and window
                    // 3..6.
                    this.SetOffset(linearIndex + 1 - m_array.Length);
                }

                // Converted only after the slide, since the slide changes which indices are valid.
                int arrayIndex = this.Linear2Array(linearIndex);

                // The old occupant is reported before being overwritten; writing null removes an
                // item without raising ItemAdded.
                if (m_array[arrayIndex] != null && this.ItemRemoved != null)
                {
                    this.ItemRemoved(this, linearIndex, m_array[arrayIndex]);
                }
                m_array[arrayIndex] = value;

                if (value != null && this.ItemAdded != null)
                {
                    this.ItemAdded(this, linearIndex, value);
                }
            }
        }

        /// <summary>
        /// Determines whether the offset is immutable in the left direction.
        /// </summary>
        public bool Unidirectional
        {
            get
            {
                return m_unidirectional;
            }
            // Only affects later writes; nothing already stored is touched.
            set
            {
                m_unidirectional = value;
            }
        }

        /// <summary>
        /// Extrinsic logical base index for this array.
        /// </summary>
        public int Offset
        {
            get
            {
                return m_linearOffset;
            }
            set
            {
                SetOffset(value);
            }
        }

        /// <summary>
        /// Clears the linear indices that leave the window before moving the offset, because those
        /// slots are reused by the indices that enter it.
        /// </summary>
        private void SetOffset(int linearOffset)
        {
            if (linearOffset == m_linearOffset)
            {
                return;
            }

            int clearBegin, clearEnd;
            if (linearOffset > m_linearOffset)
            {
                clearBegin = m_linearOffset;
                // Sliding right clears from the old start up to the new start, capped at one full
                // window when the jump is larger than the array.
                clearEnd = Math.Min(linearOffset, m_linearOffset + m_array.Length);
            }
            else
            {
                // Sliding left clears from the new end, but no lower than the old start, up to the
                // old end; e.g. size 4, offset 10 to 8 clears 12..13.
                clearBegin = Math.Max(m_linearOffset, linearOffset + m_array.Length);
                clearEnd = m_linearOffset + m_array.Length;
            }
            // Must run while the offset is still old, or Linear2Array would reject the leaving
            // indices.
            this.Clear(clearBegin, clearEnd);
            m_linearOffset = linearOffset;
        }

        /// <summary>
        /// Gets the first usable index in the linear space using extrinsic coordinates.
        /// </summary>
        public int Begin
        {
            get
            {
                return m_linearOffset;
            }
        }

        /// <summary>
        /// Gets the last usable index in the linear space + 1.
        /// </summary>
        public int End
        {
            get
            {
                return m_linearOffset + m_array.Length;
            }
        }

        /// <summary>
        /// Count of visible array index elements.
        /// </summary>
        public int Size
        {
            get
            {
                return m_array.Length;
            }
        }

        /// <summary>
        /// Clear all union of window and array locations.
        /// </summary>
        public void Clear()
        {
            this.Clear(this.Begin, this.End);
        }

        /// <summary>
        /// Clear all locations from linearBegin inclusive to linearEnd exclusive.
        /// </summary>
        public void Clear(int begin, int end)
        {
            // Each index must lie in the current window or Linear2Array throws; null slots raise
            // no event.
            for (int linearIndex = begin; linearIndex < end; linearIndex++)
            {
                int arrayIndex = this.Linear2Array(linearIndex);
                if (m_array[arrayIndex] != null)
                {
                    if (this.ItemRemoved != null)
                    {
                        this.ItemRemoved(this, linearIndex, m_array[arrayIndex]);
                    }
                    m_array[arrayIndex] = null;
                }
            }
        }

        /// <summary>
        /// Linear coordinate to window coordinate conversion.
        /// </summary>
        protected int Linear2Window(int linearIndex)
        {
            if (m_linearOffset > linearIndex || linearIndex >= m_linearOffset + m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }
            return linearIndex - m_linearOffset;
        }

        /// <summary>
        /// Window coordinate to array coordinate conversion.
        /// </summary>
        protected int Window2Array(int windowIndex)
        {
            if (0 > windowIndex || windowIndex >= m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }
            // Offset linear index to within window
            return Linear2Array(Window2Linear(windowIndex));
        }

        /// <summary>
        /// Array coordinate to window coordinate conversion.
        /// </summary>
        protected int Array2Window(int arrayIndex)
        {
            if (0 > arrayIndex || arrayIndex >= m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }

            // The slot holding the window start; e.g. size 4, offset 6 gives base 2, so slot 1 is
            // window position 3.
            int arrayBase = m_linearOffset % m_array.Length;
            return (arrayIndex + m_array.Length - arrayBase) % m_array.Length;
        }

        /// <summary>
        /// Window coordinate to linear coordinate conversion.
        /// </summary>
        protected int Window2Linear(int windowIndex)
        {
            if (0 > windowIndex || windowIndex >= m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }
            return m_linearOffset + windowIndex;
        }

        /// <summary>
        /// Linear coordinate to array coordinate conversion.
        /// </summary>
        protected int Linear2Array(int linearIndex)
        {
            if (linearIndex < m_linearOffset || linearIndex >= m_linearOffset + m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }
            // Wrapped into the array range even when the linear index is negative.
            return ((linearIndex % m_array.Length) + m_array.Length) % m_array.Length;
        }

        /// <summary>
        /// Array coordinate to linear coordinate conversion.
        /// </summary>
        protected int Array2Linear(int arrayIndex)
        {
            if (0 > arrayIndex || arrayIndex >= m_array.Length)
            {
                throw new IndexOutOfRangeException();
            }

            // arrayBase is an imaginary point in the array from which wrap around goes left (down)
            // and from which indexing right (up) hits the end of the array and then jumps
            // back to zero and increments from there.
            // Rounded down, also for a negative offset.
            int arrayBase = m_linearOffset - Linear2Array(m_linearOffset);

            // arrayStart indicates the array location where the window starts
            int arrayStart = m_linearOffset - arrayBase;

            // Slots before the window's start slot hold the next lap; with size 4 and offset 6,
            // slot 2 maps to 6 and slot 1 maps to 9.
            return arrayBase + arrayIndex + (arrayIndex < arrayStart ? m_array.Length : 0);
        }

        public delegate void ItemHandler(CircularArray array, int index, object obj);
    }
}
