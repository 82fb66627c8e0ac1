/*
 * Top-level storage entry. The constructor creates its own library stroke storage. Pens and GetPen
 * wrap what that storage returns in Pens and Pen adapters, and books and stacks are reached from
 * those.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class StrokeStorage : Calbelia.Pen.Lpls.StorageApi.IStrokeStorage
	{
		private Evmetix.Lpls30.StorageAPI.IStrokeStorage m_lplsObject;
		public StrokeStorage()
		{
			m_lplsObject = new Evmetix.Lpls30.StorageAPI.StrokeStorageClass();
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPens Pens
		{
			get {
				return new Pens(m_lplsObject.Pens);
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPen GetPen(string penid)
		{
			return new Pen(m_lplsObject.GetPen(penid));
		}
	}
}
