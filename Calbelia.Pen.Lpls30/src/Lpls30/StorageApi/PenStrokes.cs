/*
 * The stroke collection of a page or area. Besides indexed and enumerated access, it exposes
 * overall bounds and a Stream value that is read and written directly on the wrapped collection.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenStrokes : Calbelia.Pen.Lpls.StorageApi.IPenStrokes, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IPenStrokes m_lplsObject;
		public PenStrokes(Evmetix.Lpls30.StorageAPI.IPenStrokes lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
		{
			get {
				return new Bounds(m_lplsObject.Bounds);
			}
		}
		
		/// <summary>
		/// Maps a zero-based index to the library's one-based Item, so this[0] is the first stroke.
		/// StackPage.LastStroke relies on this when it reads this[Count - 1].
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IPenStroke this[int index]
		{
			get {
				return new PenStroke((Evmetix.Lpls30.StorageAPI.IPenStroke)m_lplsObject.Item(index + 1));
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new PenStrokeEnumerator(m_lplsObject.GetEnumerator());
		}
		
		public object Stream
		{
			set {
				m_lplsObject.Stream = value;
			}
			
			get {
				return m_lplsObject.Stream;
			}
		}
	}
}
