/*
 * Enumerates books for Books. MoveNext and Reset go straight to the wrapped enumerator. Current
 * builds a new Book on every read, which holds null if the element is not a library book.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class BookEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public BookEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new Book(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IBook);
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
