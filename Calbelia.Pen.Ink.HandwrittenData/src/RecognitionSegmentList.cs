namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;

	using Calbelia.ExtensionInterface;
	
	/// <summary>
	/// Protects the internal segment list object.
	/// </summary>
	[Serializable]
	internal sealed class RecognitionSegmentList : AdaptableObject, ISegmentList
	{
		private ArrayList Segments { get { return m_segments; } }

		/// <summary>
		/// Registers the adapter factory for both the internal and the Sdk list types.
		/// </summary>
		static RecognitionSegmentList()
		{
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new RecognitionSegmentListAdapterFactory();
			manager.RegisterAdapters(factory, typeof (RecognitionSegmentList));
			manager.RegisterAdapters(factory, typeof (Sdk.RecognitionSegmentList));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public RecognitionSegmentList()
		{
			m_segments = new ArrayList();
		}
		
		/// <summary>
		/// Deep Copy of the segment list.
		/// </summary>
		public RecognitionSegmentList Clone()
		{
			return (RecognitionSegmentList) ((ICloneable) this).Clone();
		}
		
		/// <summary>
		/// Deep copy. Every element is cast to RecognitionSegment, so the cast throws
		/// InvalidCastException if another IRecognitionSegment implementation was added.
		/// </summary>
		object ICloneable.Clone()
		{
			RecognitionSegmentList segmentList = new RecognitionSegmentList();
			// Keeps the source list's capacity so the copy does not have to grow while it is
			// filled.
			segmentList.m_segments = new ArrayList(Segments.Capacity);
			foreach (RecognitionSegment segment in Segments)
			{
				segmentList.m_segments.Add(segment.Clone());
			}
			return segmentList;
		}
		
		/// <summary>
		/// Enumerator over segments.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Segments.GetEnumerator();
		}
		
		/// <summary>
		/// Segments count.
		/// </summary>
		public int Count
		{
			get { return Segments.Count; }
		}
		
		/// <summary>
		/// Segment at index.
		/// </summary>
		public IRecognitionSegment this[int index]
		{
			// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
			get { return (IRecognitionSegment) Segments[index]; }
		}

		/// <summary>
		/// Array of segments.
		/// </summary>
		public IRecognitionSegment[] ToArray()
		{
			return (IRecognitionSegment[]) Segments.ToArray(typeof (IRecognitionSegment));
		}

		/// <summary>
		/// Add a segment to the list.
		/// </summary>
		public int Add(IRecognitionSegment segment)
		{
			return Segments.Add(segment);
		}

		/// <summary>
		/// Check if a segment is in the list.
		/// </summary>
		public bool Contains(IRecognitionSegment segment)
		{
			return Segments.Contains(segment);
		}

		/// <summary>
		/// Returns index of a segment.
		/// </summary>
		public int IndexOf(IRecognitionSegment segment)
		{
			return Segments.IndexOf(segment);
		}

		/// <summary>
		/// Insert a segment in the list at some index.
		/// </summary>
		public void Insert(int index, IRecognitionSegment segment)
		{
			Segments.Insert(index, segment);
		}

		/// <summary>
		/// Remove a segment from the list.
		/// </summary>
		public void Remove(IRecognitionSegment segment)
		{
			// Uses ArrayList equality: only the first matching item is removed, and nothing
			// happens if the segment is absent.
			Segments.Remove(segment);
		}

		/// <summary>
		/// Remove a segment from the list after it has been located at index.
		/// </summary>
		public void RemoveAt(int index)
		{
			Segments.RemoveAt(index);
		}
		
		/// <summary>
		/// Remove all segments from the list.
		/// </summary>
		public void Clear()
		{
			Segments.Clear();
		}

		private ArrayList m_segments;
	}
}
