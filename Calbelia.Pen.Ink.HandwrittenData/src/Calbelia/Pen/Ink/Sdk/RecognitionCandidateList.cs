/*
 * Presents a handwritten-data recognition candidate list as an Sdk ICandidateList. Count comes
 * from the base list. The indexer, ToArray and the enumerator each wrap base entries in new
 * RecognitionCandidate objects, so repeated reads yield distinct wrappers around the same base
 * candidate.
 */
using System;
using System.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
	[Serializable]
	sealed class RecognitionCandidateList : AdaptableObject, ICandidateList
	{
		Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidateList m_baseCandidateList;

		// Hide default constructor.
		RecognitionCandidateList(): base()
		{
		}

		public RecognitionCandidateList(Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidateList baseCandidateList)
			: this()
		{
			m_baseCandidateList = baseCandidateList;
		}

		public Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidateList BaseCandidateList
		{
			get
			{
				return m_baseCandidateList;
			}
		}

		#region Collection implementation

		public IEnumerator GetEnumerator()
		{
			return new RecognitionCandidateList.Enumerator(this);
		}

		private class Enumerator : IEnumerator
		{
			RecognitionCandidateList m_candidateList = null;
			IEnumerator m_baseEnumerator = null;

			internal Enumerator(RecognitionCandidateList candidateList)
			{
				m_candidateList = candidateList;
				// The base enumerator is taken when this enumerator is built, so MoveNext and
				// Reset follow the base list's own enumeration rules.
				m_baseEnumerator = m_candidateList.BaseCandidateList.GetEnumerator();
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// A null base entry comes back as null rather than as a wrapper around null.
					if (m_baseEnumerator.Current == null)
						return null;
				
					return new RecognitionCandidate((Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate)m_baseEnumerator.Current);
				}
			}

			public bool MoveNext()
			{
				return m_baseEnumerator.MoveNext();
			}

			public void Reset()
			{
				m_baseEnumerator.Reset();
			}
			#endregion
		}

		#endregion

		public int Count
		{
			get
			{
				return BaseCandidateList.Count;
			}
		}

		public IRecognitionCandidate this[int index]
		{
			get
			{
				Require.IsTrue(index >= 0,
					 string.Format("index {0} must be positive", index), typeof(ArgumentOutOfRangeException));
				// Accepts 0 through Count - 1. For a list of 2 candidates, index -1 fails the
				// first check and index 2 fails this one.
				Require.IsTrue(index < Count,
					 string.Format("index {0} must be less than Count {1}", index, Count), typeof(ArgumentOutOfRangeException));
				return new RecognitionCandidate((Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate)BaseCandidateList[index]);
			}
		}

		public IRecognitionCandidate[] ToArray()
		{
			IRecognitionCandidate[] collection = new IRecognitionCandidate[Count];
			// Count is re-read from the base list on every pass. A list of 3 fills collection[0]
			// through collection[2].
			for (int c = 0; c < Count; c++)
			{
				collection[c] = new RecognitionCandidate((Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate)BaseCandidateList[c]);
			}
			return collection;
		}
	}
}
