/*
 * Stores elements as the keys of a Hashtable whose values are all null, so membership, duplicates
 * and equality depend on each element's Equals and GetHashCode. Union and Intersection return new
 * sets built from a clone or an empty set and leave their inputs unchanged. Equality compares
 * counts first, then membership.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Collections
{
	[Serializable]
	public class Set : ICloneable, ICollection
	{
		#region Constant and Data Members
		private const string SEPARATOR = ", ";
		
		private Hashtable m_elements = new Hashtable();
		#endregion
		
		#region Construction
		public Set()
		{
		}
		#endregion
		
		#region ICloneable Interface Implementation
		object ICloneable.Clone()
		{
			Set retValue = new Set();
			// Hashtable.Clone is shallow, so the copy has its own table but shares the element
			// objects.
			retValue.m_elements = (Hashtable)m_elements.Clone();
			
			return retValue;
		}

		public Set  Clone()
		{
			return (Set)(this as ICloneable).Clone();
		}
		#endregion
		
		#region ICollection Interface Implementation
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_elements.Keys.GetEnumerator();
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			m_elements.Keys.CopyTo(array, index);
		}
		
		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return m_elements;
			}
		}
		#endregion	

		#region Properties
		public int Count
		{
			get
			{
				return m_elements.Count;
			}
		}
		#endregion

		#region Other Methods
		public bool Contains(object element)
		{
			return m_elements.ContainsKey(element);
		}
		#endregion
		
		#region Overriden Methods
		public override bool Equals(object obj) 
		{ 
			if (obj == null) 
			{ 
				return false;
			}
			if (object.ReferenceEquals(this, obj) == true)
			{
				return true;
			}
			Set set = obj as Set;
			if (set == null)
			{
				return false;
			}
				
			// Equal counts plus every element of this set being in the other proves equality. For
			// example, {1,2} against {1,3} passes the count check but fails on 2.
			if (set.Count != Count)
			{
				return false;
			}		
			foreach (object element in m_elements.Keys)
			{
				if (set.Contains(element) == false)
				{
					return false;
				}
			}
			

			return true; 
		} 
		
		public static bool operator ==(Set set1, Set set2)
		{
			// Two null sets compare equal. A null left set against a non-null right set gives
			// false.
			return  object.ReferenceEquals(set1, set2) == true || 
					((object.ReferenceEquals(set1, null) == false) && (set1.Equals(set2) == true));
		}
		
		public static bool operator !=(Set set1, Set set2)
		{
			return !(set1 == set2);
		}
		
		public override int GetHashCode()
		{
			int hash = 0;
			foreach (object element in m_elements.Keys)
			{
				// XOR ignores order, so equal sets hash alike however their tables enumerate. An
				// empty set hashes to 0.
				hash ^= element.GetHashCode();
			}
			return hash;
		}
		
		public override string  ToString()
		{
			return ToString(SEPARATOR);
		}
		
		public string ToString(string separator)
		{
			StringBuilder retVal = new StringBuilder();
			
			retVal.Append("{");
			
			// The separator follows every element but the last, so three elements give "{a, b, c}"
			// and an empty set gives "{}".
			int index = -1;
			foreach (object element in m_elements.Keys)
			{
				retVal.Append(string.Format("{0}", element.ToString()));
				index++;
				
				if (index < (m_elements.Keys.Count - 1))
				{
					retVal.Append(string.Format("{0}", separator));
				}
			}

			retVal.Append("}");
			
			return retVal.ToString();
		}
		#endregion
		
		#region Modification Methods
		public void Clear()
		{
			m_elements.Clear();
		}
		
		public void Add(object element)
		{
			// The indexer adds or overwrites, so adding a duplicate leaves Count unchanged instead
			// of throwing.
			m_elements[element] = null;
		}

		public void Add(ICollection otherSet)
		{
			foreach (object element in otherSet)
			{
				Add(element);
			}
		}

		public void Remove(object element)
		{
			// Precondition: the element must already be in the set.
			Require.IsTrue(Contains(element) == true);
			m_elements.Remove(element);
		}

		public Set Union(Set otherSet)
		{	
			Set retVal = this.Clone();
			retVal.Add(otherSet);
			
			return retVal;		
		}

		public static Set Union(Set set1, Set set2)
		{	
			Set retVal;
			// The larger set is cloned and the smaller one added to it, which keeps insertions
			// few. On a tie, set2 is cloned.
			if (set1.Count > set2.Count)
			{
				retVal = set1.Clone();
				retVal.Add(set2);
			}
			else
			{
				retVal = set2.Clone();
				retVal.Add(set1);
			}
			
			return retVal;
		}

		public Set Intersection(Set otherSet)
		{
			return Set.Intersection(this,otherSet);
		}
		
		public static Set Intersection(Set set1, Set set2)
		{	
			Set retVal = new Set();
			foreach (object element in set1)
			{
				if (set2.Contains(element) == true)
				{
					retVal.Add(element);
				}
			}
			
			return retVal;
		}
		#endregion
	}
}
