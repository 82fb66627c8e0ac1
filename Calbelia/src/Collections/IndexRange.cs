namespace Calbelia.Collections {
    using Require = Calbelia.Diagnostics.DesignByContract.Require;

    /// <summary>
    /// Represents a range of indices, and provides easy access to all the indices in the range.
    /// </summary>
    public class IndexRange {

        private int m_firstIndex;
        private int m_count;

        /// <summary>
        /// Constructs an IndexRange object starting at the specified index, and having the specified number of
        /// elements.
        /// </summary>
        /// <param name="firstIndex">The first index in the range.</param>
        /// <param name="count">The total number of indices in the range.</param>
        public IndexRange(int firstIndex, int count) {
            Require.IsTrue(count >= 0);
            m_firstIndex = firstIndex;
            m_count = count;
        }

        /// <summary>
        /// The first index in the range.
        /// </summary>
        public int FirstIndex {
            get { return m_firstIndex; }
        }

        /// <summary>
        /// The last index in the range.
        /// </summary>
        public int LastIndex {
            // With a count of zero this is FirstIndex - 1, one less than FirstIndex.
            get { return (m_firstIndex + m_count - 1); }
        }

        /// <summary>
        /// The number of indices in the range.
        /// </summary>
        public int Count {
            get { return m_count; }
        }

        /// <summary>
        /// Returns an array of integers, which represent all the indices in the range.
        /// </summary>
        public int[] Indexes {
            get {
                // The array is built fresh on every read, so callers may change it freely.
                int[] indexes = new int[m_count];
                for (int i = 0; i < m_count; i++) {
                    indexes[i] = m_firstIndex + i;
                }
                return indexes;
            }
        }
    }
}
