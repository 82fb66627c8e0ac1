using System;
using System.Collections;
namespace Calbelia.Collections
{
	/// <summary>
	/// Set of strings backed by Set. Enumeration follows Set's order; ToArray and ToString sort
	/// alphabetically.
	/// </summary>
	[Serializable]
	public class StringSet : ICloneable, ICollection
	{
		private const string SEPARATOR = ", ";

		#region Constructors
		public StringSet(): base()
		{
		}

		public StringSet(IEnumerable elements): this()
		{
			AddRange(elements);
		}

		public StringSet(params string[] elements): this()
		{
			AddRange(elements);
		}
		#endregion Constructors

		#region ICloneable Implementation
		/// <summary>
		/// Deep enough for strings: the clone gets its own Set, so adding to one does not change
		/// the other.
		/// </summary>
		object ICloneable.Clone()
		{
			StringSet clone = new StringSet();
			clone.m_set = (Set) ((ICloneable) m_set).Clone();
			return clone;
		}

		public StringSet Clone()
		{
			return (StringSet) ((ICloneable) this).Clone();
		}
		#endregion ICloneable

		#region IEnumerable Implementation
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable) m_set).GetEnumerator();
		}
		#endregion IEnumerable

		#region ICollection implementation
		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)m_set).CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get{return false;}
		}

		object ICollection.SyncRoot
		{
			get{return ((ICollection) m_set).SyncRoot;}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="StringSet"/> is read-only.
		/// </summary>
		/// <remarks>
		/// false
		/// </remarks>
		public bool IsReadOnly
		{
			get {return false;}
		}
		#endregion ICollection implementation

		#region IComparable Implementation
		/// <summary>
		/// A null or an object of another type returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			StringSet other = obj as StringSet;
			return !object.ReferenceEquals(other,null) &&
				m_set.Equals(other.m_set);
		}

		public int Count
		{
			get { return m_set.Count; }
		}

		/// <summary>
		/// Reference check first so two nulls compare equal and a null left side never calls
		/// Equals.
		/// </summary>
		public static bool operator ==(StringSet set1, StringSet set2)
		{
			return object.ReferenceEquals(set1, set2) ||
				!object.ReferenceEquals(set1, null) && set1.Equals(set2);
		}

		public static bool operator !=(StringSet set1, StringSet set2)
		{
			return !(set1 == set2);
		}
		#endregion IComparable Implementation

		#region Public Methods

		#region Accessors

		#region Object

		/// <summary>
		/// Follows Set's hash code so sets that are Equals hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return m_set.GetHashCode();
		}

		/// <summary>
		/// The string set in alphabetical order, elements separated by a comma.
		/// </summary>
		public override string ToString()
		{
			return string.Join(SEPARATOR, ToArray());
		}
		#endregion Object

		/// <summary>
		/// Sorted with the default comparer, e.g. {b, a} gives ["a", "b"].
		/// </summary>
		public string[] ToArray()
		{
			ArrayList list = new ArrayList(Count);
			list.AddRange(this);
			list.Sort();
			return (string[]) list.ToArray(typeof(string));
		}

		/// <param name="element">The element to look for.</param>
		/// <returns>
		/// Whether the string set contains the specified element.
		/// </returns>
		public bool Contains(string element)
		{
			return m_set.Contains(element);
		}
		#endregion Accessors

		#region Mutators

		#region Building operations
		public void Clear()
		{
			m_set.Clear();
		}

		public void Add(string element)
		{
			m_set.Add(element);
		}

		/// <summary>
		/// Adding a set to itself enumerates the set while it is being changed.
		/// </summary>
		public void Add(StringSet otherSet)
		{
			foreach (string element in otherSet)
			{
				Add(element);
			}
		}

		public void AddRange(string[] elements)
		{
			foreach (string element in elements)
			{
				Add(element);
			}
		}

		/// <summary>
		/// Every element must be a string, or the foreach cast throws InvalidCastException.
		/// </summary>
		public void AddRange(IEnumerable elements)
		{
			foreach (string element in elements)
			{
				Add(element);
			}
		}
		#endregion Building operations

		public void Remove(string element)
		{
			m_set.Remove(element);
		}
		#endregion Mutators

		#region Algebraic operations

		public StringSet Union(StringSet otherSet)
		{
			return Union(this, otherSet);
		}

		/// <summary>
		/// Both arguments must be non-null; the result is a new set and neither input changes.
		/// </summary>
		public static StringSet Union(StringSet set1, StringSet set2)
		{
			StringSet union = new StringSet();
			union.m_set = Calbelia.Collections.Set.Union(set1.m_set, set2.m_set);
			return union;
		}

		public StringSet Intersection(StringSet otherSet)
		{
			return Intersection(this, otherSet);
		}

		public static StringSet Intersection(StringSet set1, StringSet set2)
		{
			StringSet intersection = new StringSet();
			intersection.m_set = Calbelia.Collections.Set.Intersection(set1.m_set, set2.m_set);
			return intersection;
		}

		/// <summary>
		/// Replaces the elements of this string set with those of the other set.
		/// </summary>
		/// <param name="otherSet">The set whose elements this one takes over.</param>
		public void Set(StringSet otherSet)
		{
			Clear();
			Add(otherSet);
		}
		#endregion Algebraic operations
		#endregion Public Methods

		#region Private helper Methods
		/// <summary>
		/// Combines the entries of the given lists of sets into a set. For
		/// example, with an empty separator: combine({a, b}, {c, d}) = {ac, ad, bc, bd}.
		/// The order is important.
		///
		/// Summary of the algorithm: <para>
		///
		/// Given the collection of sets S1, S2, ..., Sn for n > 0, the algorithm
		/// recursively proceeds in the following manner. An empty set T is first
		/// created. For each string element e in the first set S1, whose value
		/// is used as a seed, the combine is called with the remaining sets,
		/// S2, ..., Sn, producing Rn - 1. For each result string element in Rn - 1,
		/// e + separator + r is added to T, where 'r' is the string element in Rn - 1.</para>
		/// </summary>
		/// <param name="sets">The ordered collection of sets.</param>
		public static StringSet Combine(StringSet[] sets, string separator)
		{
			if (sets.Length == 1)
			{
				return sets[0];
			}
			StringSet result = new StringSet();

			// Copies sets[1..n-1], so depth n allocates n-1 arrays.
			StringSet[] remainingSets = new StringSet[sets.Length - 1];
			for (int i = 0; i < remainingSets.Length; i++)
			{
				remainingSets[i] = sets[i + 1];
			}
			foreach (string element in sets[0])
			{
				// The tail is recombined for every element of the head; hoisting that call above
				// the loop would do it once.
				foreach (string combination in Combine(remainingSets, separator))
				{
					result.Add(element + separator + combination);
				}
			}
			return result;
		}
		#endregion Private helper Methods

		#region Private Fields
		protected Set m_set = new Set();
		#endregion Private Fields
	}
}
