/*
 * Iterates request pages for RequestPages. Position is delegated to the wrapped enumerator, and
 * Current wraps each element in a new RequestPage, which holds null if the element is not a
 * library request page.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class RequestPageEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public RequestPageEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new RequestPage(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IRequestPage);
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
