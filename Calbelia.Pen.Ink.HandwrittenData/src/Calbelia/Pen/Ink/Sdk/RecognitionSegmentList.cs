/*
 * Presents a handwritten-data recognition segment list as an Sdk ISegmentList. Count is passed
 * through to the base list, and the enumerator, indexer and ToArray wrap each base entry in a new
 * RecognitionSegment. Those paths cast entries to the concrete RecognitionSegment class, even
 * though the wrapper itself only needs the IRecognitionSegment interface.
 */
using System;
using System.Collections;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
	[Serializable]
	sealed class RecognitionSegmentList : AdaptableObject, ISegmentList
	{
		#region Dynamic object handling
		/// <summary>
		/// This field is null until the public constructor assigns it, and every member reads
		/// through it.
		/// </summary>
		Calbelia.Pen.Ink.HandwrittenData.RecognitionSegmentList m_baseSegmentList = null;
		#endregion

		#region Constructors

		// Hide default constructor.
		RecognitionSegmentList(): base()
		{
		}

		public RecognitionSegmentList(Calbelia.Pen.Ink.HandwrittenData.RecognitionSegmentList baseSegmentList)
			: this()
		{
			m_baseSegmentList = baseSegmentList;
		}
		#endregion

		#region Base classes members accessors

		public Calbelia.Pen.Ink.HandwrittenData.RecognitionSegmentList BaseSegmentList
		{
			get
			{
				return m_baseSegmentList;
			}
		}
		#endregion

		#region Collection implementation

		public IEnumerator GetEnumerator()
		{
			return new RecognitionSegmentList.Enumerator(this);
		}

		private class Enumerator : IEnumerator
		{
			RecognitionSegmentList m_segmentList = null;
			IEnumerator m_baseEnumerator = null;

			internal Enumerator(RecognitionSegmentList segmentList)
			{
				m_segmentList = segmentList;
				// The base enumerator is captured once here, and Reset on this enumerator resets
				// that same base enumerator.
				m_baseEnumerator = m_segmentList.BaseSegmentList.GetEnumerator();
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// A null entry is returned as null instead of being wrapped.
					if (m_baseEnumerator.Current == null)
						return null;
				
					return new RecognitionSegment((Calbelia.Pen.Ink.HandwrittenData.RecognitionSegment)m_baseEnumerator.Current);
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
				return BaseSegmentList.Count;
			}
		}

		public IRecognitionSegment this[int index]
		{
			get
			{
				Require.IsTrue(index >= 0,
					 string.Format("index {0} must be positive", index), typeof(ArgumentOutOfRangeException));
				// Indices from 0 to Count - 1 pass. With 4 segments, index 4 fails this check.
				Require.IsTrue(index < Count,
					 string.Format("index {0} must be less than Count {1}", index, Count), typeof(ArgumentOutOfRangeException));
				return new RecognitionSegment((HandwrittenData.RecognitionSegment)BaseSegmentList[index]);
			}
		}

		public IRecognitionSegment[] ToArray()
		{
			IRecognitionSegment[] collection = new IRecognitionSegment[Count];
			for (int c = 0; c < Count; c++)
			{
				// Each slot gets its own new wrapper, so the array shares no wrapper references
				// with other reads.
				collection[c] = new RecognitionSegment((HandwrittenData.RecognitionSegment)BaseSegmentList[c]);
			}
			return collection;
		}
	}
}
