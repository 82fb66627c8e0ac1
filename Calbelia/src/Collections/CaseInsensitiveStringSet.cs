namespace Calbelia.Collections
{
    using System;
    using System.Collections;
    using System.Globalization;

    using Require = Calbelia.Diagnostics.DesignByContract.Require;

    /// <summary>
    /// A set of case insensitive strings.
    /// </summary>
    [Serializable]
    public class CaseInsensitiveStringSet : ICloneable, ICollection
    {
        private const string SEPARATOR = ", ";
        /// <summary>
        /// Keys are the lowercased strings and values the string as first given or last added, so
        /// lookups ignore case while output keeps a caller's casing.
        /// </summary>
        private Hashtable m_elements = new Hashtable();

        /// <summary>
        /// Constructs an empty string set.
        /// </summary>
        public CaseInsensitiveStringSet()
        {
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            CaseInsensitiveStringSet clonedSet = new CaseInsensitiveStringSet();
            // The hashtable clone shares the string instances, which is fine since strings are
            // immutable; the two sets can then change independently.
            clonedSet.m_elements = (Hashtable)this.m_elements.Clone();
            return clonedSet;
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        public CaseInsensitiveStringSet Clone()
        {
            return (CaseInsensitiveStringSet)((ICloneable)this).Clone();
        }
        #endregion

        #region ICollection Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerates the original-case values, not the lowercased keys, so foreach yields
            // strings as they were added.
            return this.m_elements.Values.GetEnumerator();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copies the lowercased keys, whereas enumeration yields the original-case values.
            this.m_elements.Keys.CopyTo(array, index);
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this.m_elements;
            }
        }

        /// <summary>
        /// Gets the number of items in this set.
        /// </summary>
        public int Count
        {
            get
            {
                return this.m_elements.Count;
            }
        }

        /// <summary>
        /// Checks if the set contains the specified element.
        /// </summary>
        public bool Contains(object element)
        {
            // Matches the object against the lowercased keys as is, without lowering it first.
            return this.m_elements.ContainsKey(element);
        }
        #endregion

        /// <summary>
        /// Checks if two sets are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Returns false when given a non-null object of another type.
            CaseInsensitiveStringSet objSet = obj as CaseInsensitiveStringSet;
            if (ReferenceEquals(objSet, null))
            {
                return false;
            }
            if (objSet.Count != this.Count)
            {
                return false;
            }
            // With equal counts, every key of this set being in the other set means the sets hold
            // the same keys.
            foreach (object o in this.m_elements.Keys)
            {
                if (!objSet.Contains(o))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if two sets are equal.
        /// </summary>
        public static bool operator ==(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
        {
            // Null equals only null; otherwise this defers to Equals on the left operand.
            return ReferenceEquals(set1, set2) || (!ReferenceEquals(set1, null) && set1.Equals(set2));
        }

        /// <summary>
        /// Checks if two sets are not equal.
        /// </summary>
        public static bool operator !=(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
        {
            return !(set1 == set2);
        }

        /// <summary>
        /// Returns the hashcode for the set.
        /// </summary>
        public override int GetHashCode()
        {
            // Combines the key hash codes regardless of order, so sets that are Equal give equal
            // hash codes.
            int hash = 0;
            foreach (object o in this.m_elements.Keys)
            {
                hash ^= o.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Gets the string in the ith position.  For debugging purposes only!
        /// </summary>
        public string this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                // A Hashtable has no positional access, so this walks the keys to the requested
                // position; the order is the hashtable's and can shift as items are added.
                int i = 0;
                string val = string.Empty;
                foreach (string s in this.m_elements.Keys)
                {
                    if (i == index)
                    {
                        val = s;
                        break;
                    }
                    i++;
                }
                // Looks the key up again to return the original-case value rather than the
                // lowercased key.
                return (string)this.m_elements[val];
            }
        }

        /// <summary>
        /// Returns a string representation of the set.
        /// </summary>
        public override string ToString()
        {
            return string.Join(CaseInsensitiveStringSet.SEPARATOR, this.ToArray());
        }

        /// <summary>
        /// Returns an array representation of the set sorted in alphabetical order.
        /// </summary>
        public string[] ToArray()
        {
            ArrayList returnList = new ArrayList(this.Count);
            // Fills the list with original-case values taken from enumeration.
            returnList.AddRange(this);

            // Sort list in ascending case-insensitive order
            returnList.Sort(new CaseInsensitiveComparer(CultureInfo.InvariantCulture));

            // We want the original case of the string now.  Pull from our hashtable using the lowercase string as key again
            for (int i = 0; i < returnList.Count; i++)
            {
                // Each entry is an original-case value used as a key here, which works only when
                // it is already lowercase; for any other value the lookup finds no key and yields
                // null.
                returnList[i] = this.m_elements[returnList[i]];
            }

            // return string[] version of it.
            return (string[])returnList.ToArray(typeof(string));
        }

        /// <summary>
        /// Checks if the set contains the specified element.
        /// </summary>
        public bool Contains(string element)
        {
            // Lowercases with the current culture, so the key depends on the thread culture; a
            // null element throws.
            return this.m_elements.ContainsKey(element.ToLower());
        }

        /// <summary>
        /// Removes all elements from this set.
        /// </summary>
        public void Clear()
        {
            this.m_elements.Clear();
        }

        /// <summary>
        /// Adds the specified element to the set.
        /// </summary>
        public void Add(string element)
        {
            // A second add differing only in case overwrites the stored spelling, so the
            // last-added casing wins.
            this.m_elements[element.ToLower()] = element;
        }

        /// <summary>
        /// Adds the specified set to this set.
        /// </summary>
        public void Add(CaseInsensitiveStringSet otherSet)
        {
            // Iterates the other set's original-case values and re-adds them, so its spellings
            // override matching entries here.
            foreach (string otherElement in otherSet)
            {
                this.Add(otherElement);
            }
        }

        /// <summary>
        /// Adds the specified array of elements to this set.
        /// </summary>
        public void AddRange(string[] elements)
        {
            foreach (string element in elements)
            {
                this.Add(element);
            }
        }

        /// <summary>
        /// Removes the specified element from the set.
        /// Pre-condition: element is contained in this set.
        /// </summary>
        public void Remove(string element)
        {
            // Removing a string the set lacks in any casing is a contract failure.
            Require.IsTrue(this.Contains(element));
            this.m_elements.Remove(element.ToLower());
        }

        /// <summary>
        /// Returns a new set which represents the union between this set and the other specified set.
        /// </summary>
        /// <param name="otherSet">The other set to compare this set against.</param>
        /// <returns>The new set.</returns>
        public CaseInsensitiveStringSet Union(CaseInsensitiveStringSet otherSet)
        {
            // Starts from a copy so neither operand changes; on clashes the other set's spelling
            // wins.
            CaseInsensitiveStringSet clonedSet = this.Clone();
            clonedSet.Add(otherSet);
            return clonedSet;
        }

        /// <summary>
        /// Returns a new set which represents the union between this set and the other specified set.
        /// </summary>
        /// <param name="set1">The first set.</param>
        /// <param name="set2">The second set.</param>
        /// <returns>The new set.</returns>
        public static CaseInsensitiveStringSet Union(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
        {
            CaseInsensitiveStringSet clonedSet;
            // Clones the larger set and adds the smaller to it, so fewer elements are re-added; on
            // clashes the smaller set's spelling wins, and on equal counts set1's spelling wins.
            if (set1.Count > set2.Count)
            {
                clonedSet = set1.Clone();
                clonedSet.Add(set2);
            }
            else
            {
                clonedSet = set2.Clone();
                clonedSet.Add(set1);
            }
            return clonedSet;
        }

        /// <summary>
        /// Returns a new set which represents the intersection between this set and the other specified set.
        /// </summary>
        /// <param name="otherSet">The other set to compare this set against.</param>
        /// <returns>The new set.</returns>
        public CaseInsensitiveStringSet Intersection(CaseInsensitiveStringSet otherSet)
        {
            return CaseInsensitiveStringSet.Intersection(this, otherSet);
        }

        /// <summary>
        /// Returns a new set which represents the intersection between the two specified sets.
        /// </summary>
        /// <param name="set1">The first set.</param>
        /// <param name="set2">The second set.</param>
        /// <returns>The new set.</returns>
        public static CaseInsensitiveStringSet Intersection(CaseInsensitiveStringSet set1, CaseInsensitiveStringSet set2)
        {
            CaseInsensitiveStringSet recieverSet = new CaseInsensitiveStringSet();
            // Keeps set1's original spelling for each common element; set2 is only used for
            // membership.
            foreach (string element in set1)
            {
                if (set2.Contains(element))
                {
                    recieverSet.Add(element);
                }
            }
            return recieverSet;
        }

        /// <summary>
        /// Sets items in this set to the same as the items in the other set.
        /// </summary>
        public void Set(CaseInsensitiveStringSet otherSet)
        {
            // Clear first so elements not in the other set are dropped; passing this set itself
            // would leave it empty.
            this.Clear();
            this.Add(otherSet);
        }
    }
}
