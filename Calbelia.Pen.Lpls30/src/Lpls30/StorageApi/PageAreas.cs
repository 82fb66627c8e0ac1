/*
 * The area collection handed out by page adapters. Indexing shifts zero-based positions to the
 * library's one-based Item, so the last area is this[Count - 1], which reads Item(Count).
 * Enumeration goes through PageAreaEnumerator.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PageAreas : Calbelia.Pen.Lpls.StorageApi.IPageAreas, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IPageAreas m_lplsObject;
		public PageAreas(Evmetix.Lpls30.StorageAPI.IPageAreas lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPageArea this[int index]
		{
			get {
				return new PageArea((Evmetix.Lpls30.StorageAPI.IPageArea)m_lplsObject.Item(index + 1));
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new PageAreaEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
