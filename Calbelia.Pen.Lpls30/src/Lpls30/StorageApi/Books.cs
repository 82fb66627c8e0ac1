/*
 * Exposes a pen's books through IBooks. Zero-based indexes are converted to the library's
 * one-based Item, so index 2 reads Item(3). Books are handed out as Book wrappers, and
 * BookEnumerator is used for foreach.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Books : Calbelia.Pen.Lpls.StorageApi.IBooks, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IBooks m_lplsObject;
		public Books(Evmetix.Lpls30.StorageAPI.IBooks lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBook this[int index]
		{
			get {
				return new Book((Evmetix.Lpls30.StorageAPI.IBook)m_lplsObject.Item(index + 1));
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new BookEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
