/*
 * Wraps a stored book from the Lpls30 library and exposes its pages through the shared IBook
 * interface in three ways: by address, by position and by enumeration. Each page is returned
 * wrapped in a BookPage adapter.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Book : Calbelia.Pen.Lpls.StorageApi.IBook, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IBook m_lplsObject;
		public Book(Evmetix.Lpls30.StorageAPI.IBook lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int BookNumber
		{
			get {
				return m_lplsObject.BookNumber;
			}
		}
		
		public string BookAddress
		{
			get {
				return m_lplsObject.BookAddress;
			}
		}

		public Calbelia.Pen.Lpls.StorageApi.IBookPage GetPage(string address)
		{
			return new BookPage(m_lplsObject.GetPage(address));
		}
		
		/// <summary>
		/// Takes a zero-based index and adds one for the library's one-based Item call, so this[0]
		/// reads Item(1). The result is cast, so an item of another type throws.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IBookPage this[int index]
		{
			get {
				return new BookPage((Evmetix.Lpls30.StorageAPI.IBookPage)m_lplsObject.Item(index + 1));
			}
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new BookPageEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
