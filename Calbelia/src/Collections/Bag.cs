namespace Calbelia.Collections
{
    using System;
    using System.Collections;

    using Require = Calbelia.Diagnostics.DesignByContract.Require;

    /// <summary>
    /// Bag of items.  Implemented as a hashtable of items with the value being the reference count.
    /// </summary>
    public class Bag
    {
        /// <summary>
        /// Maps each distinct item to a RefCount holding how many times it has been added; an item
        /// is present only while its count is at least one.
        /// </summary>
        private Hashtable m_bag = new Hashtable();

        /// <summary>
        /// Constructs an empty bag.
        /// </summary>
        public Bag()
        {
        }

        /// <summary>
        /// Gets the number of references to the specified item.
        /// </summary>
        public int this[object obj]
        {
            get
            {
                // Items never added, or removed down to zero, report zero rather than throwing.
                if (!this.Contains(obj))
                {
                    return 0;
                }
                return ((RefCount)this.m_bag[obj]).Value;
            }
        }

        /// <summary>
        /// Checks if the bag contains the specified item.
        /// </summary>
        public bool Contains(object obj)
        {
            return this.m_bag.Contains(obj);
        }

        /// <summary>
        /// Clears any items from the bag.
        /// </summary>
        public void Clear()
        {
            this.m_bag.Clear();
        }

        /// <summary>
        /// Adds an item to the bag.  Multiple instances of the same item may be added.
        /// </summary>
        /// <param name="obj"></param>
        public void Add(object obj)
        {
            // A repeat Add bumps the existing count instead of adding a second key, so "a" added
            // three times is one entry with count 3.
            if (this.m_bag.Contains(obj))
            {
                ((RefCount)this.m_bag[obj]).Inc();
            }
            else
            {
                this.m_bag.Add(obj, new RefCount());
            }
        }

        /// <summary>
        /// Removes a single instance of the specified item from the bag.
        /// </summary>
        public void Remove(object obj)
        {
            // Removing an item that is not in the bag is a contract failure, not a no-op.
            Require.IsTrue(this.m_bag.Contains(obj));
            if (((RefCount)this.m_bag[obj]).Dec() == 0)
            {
                // Dropping the key at zero keeps Contains in step with the count, so Contains is
                // true only when the indexer is above zero.
                this.m_bag.Remove(obj);
            }
        }

        /// <summary>
        /// Reference count class.
        /// </summary>
        private class RefCount
        {
            /// <summary>
            /// Starts at one because a RefCount is only created by the first Add of its item.
            /// </summary>
            private int m_refCount = 1;

            /// <summary>
            /// Gets the reference count for this item.
            /// </summary>
            public int Value
            {
                get
                {
                    return this.m_refCount;
                }
            }

            /// <summary>
            /// Increments the reference count for this item.
            /// </summary>
            public void Inc()
            {
                this.m_refCount++;
            }

            /// <summary>
            /// Decrements the reference count for this item.  When the count reaches zero, this item is removed from the
            /// Bag.
            /// </summary>
            public int Dec()
            {
                return this.m_refCount -= 1;
            }
        }
    }
}
