/*
 * Exposes the pens held by stroke storage. Zero-based indexes are mapped to the library's
 * one-based Item, so this[0] reads Item(1). Items are handed out as Pen wrappers, and foreach goes
 * through PenEnumerator.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Pens : Calbelia.Pen.Lpls.StorageApi.IPens, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IPens m_lplsObject;
		public Pens(Evmetix.Lpls30.StorageAPI.IPens lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPen this[int index]
		{
			get {
				return new Pen((Evmetix.Lpls30.StorageAPI.IPen)m_lplsObject.Item(index + 1));
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new PenEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
