/*
 * Iterates the copies in a stack for Stack. Position is handled by the wrapped enumerator, and
 * Current wraps each element in a new StackPage, which holds null if the element is not a library
 * stack page.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class StackPageEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public StackPageEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new StackPage(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IStackPage);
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
