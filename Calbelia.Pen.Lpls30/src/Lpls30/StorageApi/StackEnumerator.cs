/*
 * Iterates stacks for Stacks. MoveNext and Reset go to the wrapped enumerator, and Current wraps
 * each element in a new Stack, which holds null if the element is not a library stack.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class StackEnumerator : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator m_lplsObject;
		public StackEnumerator(System.Collections.IEnumerator lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object Current
		{
			get {
				return new Stack(m_lplsObject.Current as Evmetix.Lpls30.StorageAPI.IStack);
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
