/*
 * Provides two Sdk IStrokeList adapters over handwritten-data stroke lists: AreaStrokeList wraps
 * an IAreaStrokeList interface and PageStrokeList wraps a concrete PageStrokeList. Both pass Count
 * on to the base list and wrap each base stroke in a new Sdk Stroke when it is read by index, by
 * ToArray or through their private enumerators. Contains goes the other way, turning the Sdk
 * stroke back into a handwritten-data IStroke with GetAdapter before asking the base list. The two
 * classes differ only in the base type and in how Contains reaches GetAdapter.
 */
using System;
using System.Collections;
using HWD=Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Represents a list of strokes.
	/// </summary>
	/// <remarks>
	/// The stroke list is useful to get an enumerator over all the
	/// strokes, or to get a strokes at a specified index.
	/// </remarks>
	[Serializable]
	sealed class AreaStrokeList : AdaptableObject, IStrokeList
	{
		#region Dynamic object handling
		/// <summary>
		/// This field stays null if only the private constructor runs. The public constructor must
		/// supply a non-null list, because every member dereferences it.
		/// </summary>
		HWD.IAreaStrokeList m_baseAreaStrokeList = null;
		#endregion

		#region Constructors

		// Hide default constructor.
		AreaStrokeList()
			: base()
		{
		}

		public AreaStrokeList(HWD.IAreaStrokeList baseAreaStrokeList)
			: this()
		{
			m_baseAreaStrokeList = baseAreaStrokeList;
		}
		#endregion

		#region Base classes members accessors

		public HWD.IAreaStrokeList BaseAreaStrokeList
		{
			get
			{
				return m_baseAreaStrokeList;
			}
		}

		#endregion

		#region Collection implementation

		public IEnumerator GetEnumerator()
		{
			// Each call creates a new Enumerator, which asks the base list for its own enumerator.
			return new AreaStrokeList.Enumerator(this);
		}

		private class Enumerator : IEnumerator
		{
			AreaStrokeList m_strokeList = null;
			IEnumerator m_baseEnumerator = null;

			internal Enumerator(AreaStrokeList strokeList)
			{
				m_strokeList = strokeList;
				m_baseEnumerator = m_strokeList.BaseAreaStrokeList.GetEnumerator();
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// A null base entry passes through as null. Any other entry must be a concrete
					// HWD.Stroke, or the cast throws InvalidCastException.
					if (m_baseEnumerator.Current == null)
						return null;
				
					return new Stroke((HWD.Stroke)m_baseEnumerator.Current);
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
				return BaseAreaStrokeList.Count;
			}
		}

		public IStroke this[int index]
		{
			get
			{
				// The valid range is 0 to Count - 1. With 5 strokes, index -1 fails the first
				// check and index 5 fails the second.
				Require.IsTrue(index >= 0,
					 string.Format("index {0} must be positive", index), typeof(ArgumentOutOfRangeException));
				Require.IsTrue(index < Count,
					 string.Format("index {0} must be less than Count {1}", index, Count), typeof(ArgumentOutOfRangeException));
				return new Stroke((HWD.Stroke)BaseAreaStrokeList[index]);
			}
		}

		public IStroke[] ToArray()
		{
			IStroke[] collection = new IStroke[Count];
			for (int c = 0; c < Count; c++)
			{
				collection[c] = new Stroke((HWD.Stroke)BaseAreaStrokeList[c]);
			}
			return collection;
		}

		public bool Contains(IStroke stroke)
		{
			Require.IsNotNull(stroke, "stroke");
			// The stroke is cast to IAdaptable first, so an IStroke that is not IAdaptable throws
			// InvalidCastException. Matching then runs on the handwritten-data IStroke that the
			// adapter returns.
			return BaseAreaStrokeList.Contains((Calbelia.Pen.Ink.HandwrittenData.IStroke)((IAdaptable)stroke).GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IStroke)));
		}
	}

	/// <summary>
	/// Represents a list of strokes.
	/// </summary>
	/// <remarks>
	/// The stroke list is useful to get an enumerator over all the
	/// strokes in a page, or to get a strokes at a specified index.
	/// </remarks>
	[Serializable]
	sealed class PageStrokeList : AdaptableObject, IStrokeList
	{


		#region Dynamic object handling
		/// <summary>
		/// Holds the concrete page stroke list that every member of PageStrokeList reads through.
		/// It is null until the public constructor sets it.
		/// </summary>
		HWD.PageStrokeList m_baseStrokeList = null;
		#endregion

		#region Constructors

		// Hide default constructor.
		PageStrokeList()
			: base()
		{
		}

		public PageStrokeList(HWD.PageStrokeList baseStrokeList)
			: this()
		{
			m_baseStrokeList = baseStrokeList;
		}
		#endregion

		#region Base classes members accessors

		public HWD.PageStrokeList BaseStrokeList
		{
			get
			{
				return m_baseStrokeList;
			}
		}

		#endregion

		#region Collection implementation

		public IEnumerator GetEnumerator()
		{
			return new PageStrokeList.Enumerator(this);
		}

		private class Enumerator : IEnumerator
		{
			PageStrokeList m_strokeList = null;
			IEnumerator m_baseEnumerator = null;

			internal Enumerator(PageStrokeList strokeList)
			{
				m_strokeList = strokeList;
				m_baseEnumerator = m_strokeList.BaseStrokeList.GetEnumerator();
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// As in AreaStrokeList, null stays null, and every other read of Current
					// builds a new Stroke wrapper.
					if (m_baseEnumerator.Current == null)
						return null;
				
					return new Stroke((HWD.Stroke)m_baseEnumerator.Current);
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
				return BaseStrokeList.Count;
			}
		}

		public IStroke this[int index]
		{
			get
			{
				Require.IsTrue(index >= 0,
					 string.Format("index {0} must be positive", index), typeof(ArgumentOutOfRangeException));
				Require.IsTrue(index < Count,
					 string.Format("index {0} must be less than Count {1}", index, Count), typeof(ArgumentOutOfRangeException));
				return new Stroke((HWD.Stroke)BaseStrokeList[index]);
			}
		}

		public IStroke[] ToArray()
		{
			IStroke[] collection = new IStroke[Count];
			for (int c = 0; c < Count; c++)
			{
				// Count is re-evaluated on each loop test, but the array was sized from Count
				// once. The base list must therefore not grow during the copy.
				collection[c] = new Stroke((HWD.Stroke)BaseStrokeList[c]);
			}
			return collection;
		}

		public bool Contains(IStroke stroke)
		{
			Require.IsNotNull(stroke, "stroke");
			// Unlike AreaStrokeList, this calls GetAdapter directly on the IStroke. It passes the
			// resulting handwritten-data IStroke to the base list's Contains.
			return BaseStrokeList.Contains((HWD.IStroke)stroke.GetAdapter(typeof(HWD.IStroke)));
		}
	}
}
