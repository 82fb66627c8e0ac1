namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;
	using System.Drawing;

	using Calbelia.ExtensionInterface;
	using Calbelia.Diagnostics.DesignByContract;
	
	/// <summary>
	/// Protects the internal page strokes object.
	/// </summary>
	[Serializable]
	internal sealed class PageStrokeList : AdaptableObject, IPageStrokeList
	{
		/// <summary>
		/// Presizes the list for a typical page of strokes to limit growth.
		/// </summary>
		private const int InitialCapacity = 200;  // normal nb of strokes in a segment (200 ~= 3 lines)

		private ArrayList Strokes { get { return m_strokes; } }
			
		static PageStrokeList()
		{
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new PageStrokeListAdapterFactory();
			manager.RegisterAdapters(factory, typeof (PageStrokeList));
			manager.RegisterAdapters(factory, typeof (Sdk.PageStrokeList));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageStrokeList()
		{
			m_strokes = new ArrayList(InitialCapacity);
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageStrokeList(IStroke[] strokes) : this()
		{
			Strokes.AddRange(strokes);
		}
		
		/// <summary>
		/// Deep copy of the stroke list.
		/// </summary>
		public PageStrokeList Clone()
		{
			return (PageStrokeList) ((ICloneable) this).Clone();
		}

		/// <summary>
		/// Deep copy. Every element is cast to Stroke, so a different IStroke implementation throws
		/// InvalidCastException.
		/// </summary>
		object ICloneable.Clone()
		{
			PageStrokeList strokeList = new PageStrokeList();
			strokeList.m_strokes = new ArrayList(Strokes.Capacity);
			foreach(Stroke stroke in Strokes)
			{
				strokeList.m_strokes.Add(stroke.Clone());
			}
			return strokeList;
		}
		
		/// <summary>
		/// Enumerator over the strokes.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Strokes.GetEnumerator();
		}
		
		/// <summary>
		/// Size of the stroke list.
		/// </summary>
		public int Count
		{
			get { return Strokes.Count; }
		}

		/// <summary>
		/// Stroke at index.
		/// </summary>
		public IStroke this[int index]
		{
			get { return (IStroke) Strokes[index]; }
			set { Strokes[index] = value; }
		}
		
		/// <summary>
		/// Check if the given stroke is in the list.
		/// </summary>
		public bool Contains(IStroke stroke)
		{
			return Strokes.Contains(stroke);
		}

		/// <summary>
		/// Strokes as an array.
		/// </summary>
		public IStroke[] ToArray()
		{
			return (IStroke[]) Strokes.ToArray(typeof (IStroke));
		}
		
		/// <summary>
		/// Strokes as an array, from index, count items.
		/// </summary>
		public IStroke[] GetRange(int index, int count)
		{
			// Throws ArgumentException or ArgumentOutOfRangeException if index and count fall
			// outside the list.
			return (IStroke[]) Strokes.GetRange(index, count).ToArray(typeof (IStroke));
		}
		
		/// <summary>
		/// Add a stroke onto the list.
		/// </summary>
		public int Add(IStroke stroke)
		{
			return Strokes.Add(stroke);
		}

		/// <summary>
		/// Add a bunch of strokes in one shot.
		/// </summary>
		public void AddRange(IStroke[] strokes)
		{
			Strokes.AddRange(strokes);
		}

		/// <summary>
		/// Add a bunch of strokes in one shot.
		/// </summary>
		public void AddRange(IStrokeList strokes)
		{
			AddRange(strokes.ToArray());
		}
		
		/// <summary>
		/// Insert a bunch of strokes at the given position.
		/// </summary>
		public void InsertRange(int index, IStroke[] strokes)
		{
			Strokes.InsertRange(index, strokes);
		}

		/// <summary>
		/// Insert a bunch of strokes at the given position.
		/// </summary>
		public void InsertRange(int index, IStrokeList strokes)
		{
			InsertRange(index, strokes.ToArray());
		}

		/// <summary>
		/// Remove the given stroke.
		/// </summary>
		public void Remove(IStroke stroke)
		{
			Strokes.Remove(stroke);
		}

		/// <summary>
		/// Remove the stroke in the list at the given position.
		/// </summary>
		public void RemoveAt(int index)
		{
			Strokes.RemoveAt(index);
		}

		/// <summary>
		/// Smash the list.
		/// </summary>
		public void Clear()
		{
			Strokes.Clear();
		}
		
		/// <summary>
		/// Sort strokes with native compare (start time).
		/// </summary>
		public void Sort()
		{
			// Uses Stroke.CompareTo, which orders by StartS and then StartMs. Strokes with equal
			// times can come out in any order because ArrayList.Sort is not stable.
			Strokes.Sort();
		}

		/// <summary>
		/// Sort strokes with custom comparer, see StrokeIdComparer.
		/// </summary>
		public void Sort(IComparer comparer)
		{
			Strokes.Sort(comparer);
		}

		/// <summary>
		/// Reverses the order of strokes.
		/// </summary>
		public void Reverse()
		{
			Strokes.Reverse();
		}

		private ArrayList m_strokes;
	}
}
