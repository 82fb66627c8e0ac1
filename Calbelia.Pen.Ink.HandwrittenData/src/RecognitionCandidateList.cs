using System;
using System.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Holds a list of recognition candidates
	/// </summary>
	[Serializable]
	internal sealed class RecognitionCandidateList : AdaptableObject, ICandidateList
	{
		// ************************************************************************************
		// * Ctor / Initialization
		// ************************************************************************************
		#region Ctor / Initialization
		static RecognitionCandidateList()
		{
			// Registers the adapters for this type and for the Sdk list type, as
			// RecognitionCandidate does.
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new RecognitionCandidateListAdapterFactory();

			manager.RegisterAdapters(factory, typeof (RecognitionCandidateList));
			manager.RegisterAdapters(factory, typeof (Calbelia.Pen.Ink.Sdk.RecognitionCandidateList));
		}

		/// <summary>
		/// Construction of a RecognitionCandidateList object
		/// </summary>
		public RecognitionCandidateList()
		{
			// Assure a capacity of minimum required size
			m_candidates = new ArrayList(RecognitionCandidate.MaxNumber);
		}
		#endregion Ctor / Initialization

		// ************************************************************************************
		// * Properties
		// ************************************************************************************
		#region Properties
		/// <summary/>
		public RecognitionCandidateList Clone()
		{
			return (RecognitionCandidateList) ((ICloneable)this).Clone();
		}

		/// <summary/>
		object ICloneable.Clone()
		{
			RecognitionCandidateList newInstance = new RecognitionCandidateList();

			// Assure a capacity of minimum required size
			newInstance.m_candidates = new ArrayList(Candidates.Capacity);
			// Every item is cast to RecognitionCandidate, so an item of another
			// IRecognitionCandidate type added through Add makes Clone throw.
			foreach (RecognitionCandidate candidate in Candidates)
			{
				newInstance.m_candidates.Add(candidate.Clone());
			}

			return newInstance;
		}

		/// <summary/>
		private ArrayList Candidates
		{
			get{ return m_candidates; }
		}
		#endregion Properties

		// ************************************************************************************
		// * Methods
		// ************************************************************************************
		#region Methods

		#region IEnumerable Members
		/// <summary>
		/// Gets an enumerator for the Candidates ArrayList
		/// </summary>
		/// <returns>IEnumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return Candidates.GetEnumerator();
		}
		#endregion IEnumerable Members

		// ************************************************************************************
		/// <summary>
		/// Gets the number of Candidates in the collection;
		/// </summary>
		public int Count
		{
			get	{ return Candidates.Count; }
		}

		// ************************************************************************************
		/// <summary>
		/// Provides an integer type indenxer to the collection of
		/// recognition candidates.
		/// </summary>
		public IRecognitionCandidate this[int index]
		{
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
			get { return (IRecognitionCandidate)Candidates[index]; }
		}
		
		// ************************************************************************************
		/// <summary>
		/// Converts an candidate list to an array.
		/// </summary>
		/// <returns>An array of candidates.</returns>
		public IRecognitionCandidate[] ToArray()
		{
			// Returns a new array, so changing it does not change the list.
			return (IRecognitionCandidate[])Candidates.ToArray(typeof(IRecognitionCandidate));
		}

		// ************************************************************************************
		/// <summary>
		/// Adds a new recognition candidate to the collection
		/// </summary>
		/// <param name="candidate">The candidate to add</param>
		public int Add(IRecognitionCandidate candidate)
		{
			// MaxNumber only sets the starting capacity; the list takes more candidates and also
			// accepts null and duplicates.
			return Candidates.Add(candidate);
		}

		// ************************************************************************************
		/// <summary>
		/// Returns a value indicating whether or not the candidate
		/// belongs to the collection.
		/// </summary>
		/// <param name="candidate">Candidate to check for</param>
		/// <returns>True if the candidate exists in the collection</returns>
		public bool Contains(IRecognitionCandidate candidate)
		{
			// Contains, IndexOf and Remove use Equals, which is reference equality unless the
			// candidate type overrides it.
			return Candidates.Contains(candidate);
		}
		
		// ************************************************************************************
		/// <summary>
		/// Search for the specified Candidate object and returns
		///  the zero-based index of the first occurrence within
		/// the entire RecognitionCandidateList.
		/// </summary>
		/// <param name="candidate">Candidate to search for</param>
		/// <returns>The zero-based index of the first Candidate object found</returns>
		public int IndexOf(IRecognitionCandidate candidate)
		{
			return Candidates.IndexOf(candidate);
		}

		// ************************************************************************************
		/// <summary>
		/// Inserts the elements of a collection into the RecognitionCandidateList
		/// at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="candidate"></param>
		public void Insert(int index, IRecognitionCandidate candidate)
		{
			// An index from 0 to Count is valid; Count appends.
			Candidates.Insert(index, candidate);
		}

		// ************************************************************************************
		/// <summary>
		/// Removes the first occurrence of a specific object Candidate from
		/// the RecognitionCandidateList. 
		/// </summary>
		/// <param name="candidate"></param>
		public void Remove(IRecognitionCandidate candidate)
		{
			// Removing a candidate that is not in the list does nothing.
			Candidates.Remove(candidate);
		}

		// ************************************************************************************
		/// <summary>
		/// Removes the element at the specified index of the
		/// RecognitionCandidateList
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			Candidates.RemoveAt(index);
		}

		// ************************************************************************************
		/// <summary>
		/// Clears the recognition candidates collections.
		/// </summary>
		public void Clear()
		{
			Candidates.Clear();
		}
		#endregion Methods

		// ************************************************************************************
		// * Member Data / Accessor
		// ************************************************************************************
		#region Member Data
		private ArrayList m_candidates;
		#endregion Member Data
	}
}
