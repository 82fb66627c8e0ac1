namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;

	using Calbelia.ExtensionInterface;

	/// <summary>
	/// Protects the internal area strokes object.
	/// </summary>
	[Serializable]
	internal sealed class AreaStrokeList : AdaptableObject, IAreaStrokeList
	{
		/// <summary>
		/// Presizes the list for a typical segment so it rarely has to grow.
		/// </summary>
		private const int InitialCapacity = 200;  // normal nb of strokes in a segment (200 ~= 3 lines)

		private ArrayList Strokes { get { return m_strokes; } }
		
		static AreaStrokeList()
		{
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new AreaStrokeListAdapterFactory();
			manager.RegisterAdapters(factory, typeof (AreaStrokeList));
			manager.RegisterAdapters(factory, typeof (Sdk.AreaStrokeList));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public AreaStrokeList()
		{
			m_strokes = new ArrayList(InitialCapacity);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public AreaStrokeList(IStroke[] strokes)
		{
			// Copies the array's elements into a new list; a null array throws
			// ArgumentNullException.
			m_strokes = new ArrayList(strokes);
		}
		
		/// <summary>
		/// Add a bunch of strokes to the list.
		/// </summary>
		public void AddRange(IStroke[] strokes)
		{
			Strokes.AddRange(strokes);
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
		/// Stroke item at index location.
		/// </summary>
		public IStroke this[int index]
		{
			get { return (IStroke) Strokes[index]; }
		}

		/// <summary>
		/// To an array of strokes.
		/// </summary>
		public IStroke[] ToArray()
		{
			return (IStroke[]) Strokes.ToArray(typeof (IStroke));
		}

		/// <summary>
		/// Check if the given stroke is in the list.
		/// </summary>
		public bool Contains(IStroke stroke)
		{
			return Strokes.Contains(stroke);
		}

		private ArrayList m_strokes;
	}
}
