/*
 * Iterates pens for Pens. Position is kept by the wrapped enumerator, and Current wraps each
 * element in a new Pen, which holds null if the element is not a library pen.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public PenEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new Pen(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IPen);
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
