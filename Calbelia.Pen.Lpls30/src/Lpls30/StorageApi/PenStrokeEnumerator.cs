/*
 * Iterates strokes for PenStrokes. MoveNext and Reset are delegated to the wrapped enumerator.
 * Current returns a new PenStroke on each read, which holds null if the element is not a library
 * stroke.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenStrokeEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public PenStrokeEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		
		public object Current
		{
			get {
				return new PenStroke(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IPenStroke);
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
