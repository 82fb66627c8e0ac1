/*
 * Counts how many times each distinct value has been added. A dictionary maps each value to a
 * mutable counter that starts at one on the first Add, goes up on later Adds, and is removed once
 * Remove brings it to zero. Count and Values report distinct values only, not total occurrences.
 * Enumeration walks a fresh array of the keys, so changing the bag during a foreach does not
 * affect the loop.
 */
using System.Collections;
using System.Collections.Generic;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections.Generic {
   public class Bag<T> : IEnumerable {
      public Bag() {
         m_bag = new Dictionary<T, RefCount>();
      }

      /// <summary>
      /// An absent value reads as 0 rather than throwing; a present value is always at least 1,
      /// because entries are removed when they reach zero.
      /// </summary>
      public int this[T obj] {
         get {
            if (! Contains(obj)) {
               return 0;
            }
            return m_bag[obj].Value;
         }
      }

      public bool Contains(T obj) {
         return m_bag.ContainsKey(obj);
      }

      public int Count { 
         get { return m_bag.Keys.Count; }
      }

      public IEnumerator GetEnumerator() {
         return Values.GetEnumerator();
      }

      /// <summary>
      /// Builds a new array on each call, so callers can keep or modify it without touching the
      /// bag.
      /// </summary>
      public T[] Values { 
         get { 
            T[] values = new T[this.Count];
            m_bag.Keys.CopyTo(values, 0);
            return values; 
         }
      }

      public void Clear() {
         m_bag.Clear();
      }

      /// <summary>
      /// RefCount is a reference type, so Inc updates the stored counter in place and no write back
      /// to the dictionary is needed.
      /// </summary>
      public void Add(T obj) {
         if (m_bag.ContainsKey(obj)) {
            m_bag[obj].Inc();
         } else {
            m_bag.Add(obj, new RefCount());
         }
      }

      /// <summary>
      /// Removing a value that is not present fails the precondition. A value added three times
      /// needs three Removes before Contains returns false.
      /// </summary>
      public void Remove(T obj) {
         Require.IsTrue(m_bag.ContainsKey(obj));
         if (m_bag[obj].Dec() == 0) {
            m_bag.Remove(obj);
         }
      }

      private class RefCount {
         public RefCount() {
            m_refCount = 1;
         }
         
         public int Value {
            get { return m_refCount; }
         }

         public void Inc() {
            m_refCount++;
         }

         public int Dec() {
            return --m_refCount;
         }
         
         private int m_refCount;
      }

      private System.Collections.Generic.Dictionary<T, RefCount> m_bag;
   }
}
