/*
 * Iterates page areas for PageAreas. MoveNext and Reset are delegated to the wrapped enumerator.
 * Each read of Current wraps the element in a new PageArea, which holds null if the element is not
 * a library page area.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PageAreaEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public PageAreaEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new PageArea(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IPageArea);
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
