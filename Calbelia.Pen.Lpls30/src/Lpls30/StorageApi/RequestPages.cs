/*
 * The pages carried by a pen request. The indexer converts zero-based positions to the library's
 * one-based Item, so this[1] reads Item(2), and the result is cast, so a wrong item type throws.
 * Enumeration uses RequestPageEnumerator.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class RequestPages : Calbelia.Pen.Lpls.StorageApi.IRequestPages, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IRequestPages m_lplsObject;
		public RequestPages(Evmetix.Lpls30.StorageAPI.IRequestPages lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IRequestPage this[int index]
		{
			get {
				return new RequestPage((Evmetix.Lpls30.StorageAPI.IRequestPage)m_lplsObject.Item(index + 1));
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new RequestPageEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
