/*
 * Walks a book's pages for Book.GetEnumerator. Position handling is delegated to the wrapped
 * enumerator. Current wraps each element in a new BookPage, which holds null if the element is not
 * a library book page.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class BookPageEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public BookPageEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new BookPage(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IBookPage);
			}
		}
		
		public bool MoveNext()
		{
			return m_lplsObject.MoveNext();
		}
		
		public void Reset()
		{
			m_lplsObject.Reset();
		}
	}
}
