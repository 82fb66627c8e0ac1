namespace Calbelia.Collections
{
    using System;
    using System.Collections;
    using System.Threading;

    using Require = Calbelia.Diagnostics.DesignByContract.Require;

    /// <summary>
    /// Multiple values per key hashtable in which values are stored by using stacks.  Traditionally used for
    /// aggregating values that are being staged to be added to a list.
    /// </summary>
    public class MultipleHashtable : Hashtable
    {
        /// <summary>
        /// Returns a synchronized proxy for the MultipleHashtable.
        /// </summary>
        public static MultipleHashtable Synchronized(MultipleHashtable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            return new SyncMultipleHashtable(table);
        }

        /// <summary>
        /// Constructs an empty hash table.
        /// </summary>
        public MultipleHashtable()
        {
        }

        /// <summary>
        /// Constructs a hash table with an initial capacity of dictionary's size.
        /// </summary>
        public MultipleHashtable(IDictionary dictionary) : base(dictionary) { }

        /// <summary>
        /// Constructs a new, empty hashtable, given an initial capacity.
        /// </summary>
        public MultipleHashtable(int capacity) : base(capacity) { }

        /// <summary>
        /// Constructs a hash table with an initial capacity of dictionary's size, and with the specified load factor.
        /// </summary>
        public MultipleHashtable(IDictionary dictionary, float loadFactor) : base(dictionary, loadFactor) { }

        /// <summary>
        /// Constructs a hashtable using the specified hash code provider and the specified key comparer.
        /// </summary>
        public MultipleHashtable(IHashCodeProvider hashCodeProvider, IComparer comparer) : base(hashCodeProvider, comparer) { }

        /// <summary>
        /// Constructs a new, empty hashtable with default case sensitive key comparison and the specified initial
        /// capacity and load factor.
        /// </summary> 
        public MultipleHashtable(int capacity, float loadFactor) : base(capacity, loadFactor) { }

        /// <summary>
        /// Constructs a MultipleHashtable with an initial capacity of dictionary's size, using the specified
        /// hash code provider and comparer.
        /// </summary>
        public MultipleHashtable(IDictionary dictionary, IHashCodeProvider hashCodeProvider, IComparer comparer) : base(dictionary, hashCodeProvider, comparer) { }

        /// <summary>
        /// Constructs a MultipleHashtable with the given initial capacity, using the specified hash code provider
        /// and comparer.
        /// </summary>
        public MultipleHashtable(int capacity, IHashCodeProvider hashCodeProvider, IComparer comparer) : base(capacity, hashCodeProvider, comparer) { }

        /// <summary>
        /// Constructs a MultipleHashtable with an initial capacity of dictionary's size and the specified load
        /// factor, using the specified hash-code provider and comparer.
        /// </summary>
        public MultipleHashtable(IDictionary dictionary, float loadFactor, IHashCodeProvider hashCodeProvider, IComparer comparer) : base(dictionary, loadFactor, hashCodeProvider, comparer) { }

        /// <summary>
        /// Constructs a MultipleHashtable with the given initial capacity and load factor, using the specified
        /// hash-code provider and comparer.
        /// </summary>
        public MultipleHashtable(int capacity, float loadFactor, IHashCodeProvider hashCodeProvider, IComparer comparer) : base(capacity, loadFactor, hashCodeProvider, comparer) { }

        /// <summary>
        /// Returns true if the key specified corresponds to an empty entry.
        /// Entries with no values can be considered empty as they
        /// have no more instances available of their associated key.
        /// </summary>
        public virtual bool Empty(object key)
        {
            // Every value in the table is assumed to be an ArrayList; any other value type throws
            // here on the cast.
            ArrayList vals = (ArrayList)base[key];
            return vals == null || vals.Count == 0;
        }

        /// <summary>
        /// Returns true if the hashtable contains the specified value on the specified key.
        /// </summary>
        public virtual bool ContainsValueForKey(object val, object key)
        {
            ArrayList vals = (ArrayList)base[key];
            return vals != null && vals.Contains(val);
        }

        /// <summary>
        /// Returns an array of all values where the key of all returned values == key.
        /// </summary>
        public virtual object[] this[object key]
        {
            get
            {
                ArrayList myValStack = (ArrayList)base[key];
                if (myValStack != null)
                {
                    // Returns a copy so callers cannot change the stored list; an absent key
                    // yields an empty array rather than null.
                    return myValStack.ToArray();
                }
                return new object[0];
            }
        }

        /// <summary>
        /// Returns the object at the specified index in the specified stack.
        /// </summary>
        /// <remarks>Returns null if the index exceeds the size of the stack or the stack was not found.</remarks>
        public virtual object GetAt(object key, int index)
        {
            // Only negative indexes fail the contract; an index past the end returns null.
            Require.IsTrue(index >= 0, "Index: " + index.ToString() + " negative" );

            ArrayList myValStack = (ArrayList)base[key];
            if (myValStack != null && myValStack.Count > index)
            {
                return myValStack[index];
            }
            return null;
        }

        /// <summary>
        /// Returns whether the MultipleHashtable contains the specified value on any key.
        /// </summary>
        public override bool ContainsValue(object val)
        {
            // Searches every key's list, so this is linear in the total number of values.
            foreach (ArrayList valStack in this.Values)
            {
                if (valStack.Contains(val))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the last value on the stack for the key or null if the stack does not exist or is empty.
        /// </summary>
        public virtual object Peek(object key)
        {
            ArrayList myValStack = (ArrayList)base[key];
            if (myValStack != null && myValStack.Count != 0)
            {
                return myValStack[myValStack.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// Returns the first value on the stack for the key or null if the stack does not exist or is empty.
        /// </summary>
        public virtual object Queue(object key)
        {
            ArrayList myValStack = (ArrayList)base[key];
            if (myValStack != null && myValStack.Count != 0)
            {
                return myValStack[0];
            }
            return null;
        }

        /// <summary>
        /// Adds a value onto the end of the stack for the specified key.  The stack automatically gets created if it 
        /// does not already exist for the specified key.
        /// </summary>
        public override void Add(object key, object val)
        {
            // The key is added only with its first value, so a key is never stored with an empty
            // list by Add.
            ArrayList myValStack = (ArrayList)base[key];
            if (myValStack == null)
            {
                // Routed through the factory so derived tables choose the list type.
                myValStack = this.CreateItem();
                base.Add(key, myValStack);
            }
            myValStack.Add(val);
        }

        /// <summary>
        /// Factory method to create value storage type items.
        /// </summary>
        protected virtual ArrayList CreateItem()
        {
            return new ArrayList();
        }

        /// <summary>
        /// Removes one instance of the specified value from the specified key.
        /// If the stack becomes empty, the key is removed from the table.
        /// </summary>
        public virtual void Remove(object key, object val)
        {
            // The checks call ToString on the key and val to build their messages, which throws
            // when either is null.
            Require.IsTrue(Contains(key), "Key: " + key.ToString() + " does no exist in MultipleHashtable");
            Require.IsTrue(base[key] is ArrayList, "Value for key: " + key.ToString() + " is not of the proper collection type");
            Require.IsTrue(((ArrayList)base[key]).Contains(val), "Value : " + val.ToString() + " does not exist for key: " + key.ToString());

            // Remove the value
            ((ArrayList)base[key]).Remove(val);

            // Dropping an emptied key keeps Empty(key) and Contains(key) in step.
            if (((ArrayList)base[key]).Count <= 0)
            {
                base.Remove(key);
            }
        }

        /// <summary>
        /// Removes the value at the specified index from the stack for the specified pre-existing key.
        /// If the stack becomes empty, the key is removed from the table.
        /// </summary>
        public virtual void RemoveAt(object key, int index)
        {
            Require.IsTrue(index >= 0, "Index: " + index.ToString() + " negative");
            Require.IsTrue(Contains(key), "Key: " + key.ToString() + " does no exist in MultipleHashtable");
            Require.IsTrue(base[key] is ArrayList, "Value for key: " + key.ToString() + " is not of the proper collection type");
            Require.IsTrue(((ArrayList)base[key]).Count > index, "Index : " + index.ToString() + " out of range ");

            // Remove the value
            ((ArrayList)base[key]).RemoveAt(index);

            if (((ArrayList)base[key]).Count <= 0)
            {
                base.Remove(key);
            }
        }

        /// <summary>
        /// Returns the last value on the stack for the specified key and removes it from the stack.
        /// </summary>
        public virtual object Pop(object key)
        {
            // Unlike Remove and RemoveAt, Pop and Dequeue leave the key in place with an empty
            // list once its last value is taken.
            Require.IsTrue(!this.Empty(key));
            int top = ((ArrayList)base[key]).Count - 1;
            object val = ((ArrayList)base[key])[top];
            ((ArrayList)base[key]).RemoveAt(top);
            return val;
        }

        /// <summary>
        /// Returns the first value on the stack for the specified key and removes it from the stack.
        /// </summary>
        public virtual object Dequeue(object key)
        {
            Require.IsTrue(!this.Empty(key));
            // Removing at index 0 shifts the whole list, so each dequeue costs time linear in that
            // key's list length.
            object val = ((ArrayList)base[key])[0];
            ((ArrayList)base[key]).RemoveAt(0);
            return val;
        }

        /// <summary>
        /// Synchronized MultipleHashtable wrapper.
        /// </summary>
        private class SyncMultipleHashtable : MultipleHashtable
        {
            /// <summary>
            /// All state lives in the wrapped table; this object's own hashtable storage stays
            /// empty and only forwards.
            /// </summary>
            private MultipleHashtable m_table;

            /// <summary>
            /// Constructs a synchronized wrapper for the specified MultipleHashtable.
            /// </summary>
            public SyncMultipleHashtable(MultipleHashtable table)
            {
                this.m_table = table;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void Add(object key, object val)
            {
                // Locks on the wrapped table's SyncRoot, so callers that lock SyncRoot themselves
                // block this wrapper's operations too.
                lock (m_table.SyncRoot)
                {
                    m_table.Add(key, val);
                }
            }

            /// <summary>
            /// Factory method to create value storage type items.
            /// </summary>
            protected override ArrayList CreateItem()
            {
                // Called only if base Add runs on the wrapper itself; the overridden Add forwards
                // to m_table, whose own factory makes the lists.
                return ArrayList.Synchronized(new ArrayList());
            }
            
            #region MultipleHashtable overrides
            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void Clear()
            {
                lock (this.m_table.SyncRoot)
                {
                    this.m_table.Clear();
                }
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object Clone()
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    // The wrapped table is copied, with its key hashing and comparison and a copy
                    // of each key's list, and wrapped again, so the copy is synchronized too.
                    MultipleHashtable copy = new MultipleHashtable(this.m_table.Count, this.m_table.hcp, this.m_table.comparer);
                    foreach (DictionaryEntry entry in this.m_table)
                    {
                        ((Hashtable)copy)[entry.Key] = ((ArrayList)entry.Value).Clone();
                    }
                    retVal = MultipleHashtable.Synchronized(copy);
                }
                return retVal;
            }


            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object Dequeue(object key)
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Dequeue(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override bool Empty(object key)
            {
                bool retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Empty(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override bool Contains(object key)
            {
                bool retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Contains(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override bool ContainsKey(object key)
            {
                bool retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.ContainsKey(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override bool ContainsValue(object val)
            {
                bool retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.ContainsValue(val);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override bool ContainsValueForKey(object val, object key)
            {
                bool retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.ContainsValueForKey(val, key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void CopyTo(Array array, int arrayIndex)
            {
                lock (this.m_table.SyncRoot)
                {
                    this.m_table.CopyTo(array, arrayIndex);
                }
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override IDictionaryEnumerator GetEnumerator()
            {
                // Not locked; callers should lock SyncRoot for the whole enumeration.
                return this.m_table.GetEnumerator();
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            protected override int GetHash(object key)
            {
                return this.m_table.GetHash(key);
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            protected override bool KeyEquals(object item, object key)
            {
                return this.m_table.KeyEquals(item, key);
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object Peek(object key)
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Peek(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object Pop(object key)
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Pop(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object Queue(object key)
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = this.m_table.Queue(key);
                }
                return retVal;
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void Remove(object key)
            {
                lock (this.m_table.SyncRoot)
                {
                    this.m_table.Remove(key);
                }
            }
            
            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void Remove(object key, object val)
            {
                lock (this.m_table.SyncRoot)
                {
                    this.m_table.Remove(key, val);
                }
            }
            
            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override void RemoveAt(object key, int index)
            {
                lock (this.m_table.SyncRoot)
                {
                    this.m_table.RemoveAt(key, index);
                }
            }

            public override int Count
            {
                get
                {
                    // Read without the lock.
                    return this.m_table.Count;
                }
            }        

            public override bool IsFixedSize
            {
                get
                {
                    return this.m_table.IsFixedSize;
                }
            }        

            public override bool IsReadOnly
            {
                get
                {
                    return this.m_table.IsReadOnly;
                }
            }        

            public override bool IsSynchronized
            {
                get
                {
                    return true;
                }
            }        
            
            public override object[] this[object key]
            {
                get
                {
                    // The result is a fresh array copied by the wrapped table under the lock.
                    lock (this.m_table.SyncRoot)
                    {
                        return this.m_table[key];
                    }
                }
            }

            public override ICollection Keys
            {
                get
                {
                    ICollection retVal;
                    lock (this.m_table.SyncRoot)
                    {
                        // Only fetching the collection is locked; iterating it later is not.
                        retVal = this.m_table.Keys;
                    }
                    return retVal;
                }
            }

            public override object SyncRoot
            {
                get
                {
                    // Returns the wrapped table's root so external locks match the ones used here.
                    return this.m_table.SyncRoot;
                }
            }        

            public override ICollection Values
            {
                get
                {
                    ICollection retVal;
                    lock (this.m_table.SyncRoot)
                    {
                        retVal = this.m_table.Values;
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// Thread-safe forwarding of method call.
            /// </summary>
            public override object GetAt(object key, int index)
            {
                object retVal;
                lock (this.m_table.SyncRoot)
                {
                    retVal = m_table.GetAt(key, index);
                }
                return retVal;
            }
            #endregion
        }
    }
}
