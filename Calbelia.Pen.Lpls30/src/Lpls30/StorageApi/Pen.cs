/*
 * One pen in stroke storage, and the starting point for reading its data. GetBooks and GetStacks
 * forward the address and sync id unchanged and wrap the resulting collections. DeletePages
 * forwards its address as is.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Pen : Calbelia.Pen.Lpls.StorageApi.IPen
	{
		private Evmetix.Lpls30.StorageAPI.IPen m_lplsObject;
		public Pen(Evmetix.Lpls30.StorageAPI.IPen lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public string PenId
		{
			get {
				return m_lplsObject.PenId;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBooks GetBooks(object address, int syncId)
		{
			return new Books(m_lplsObject.GetBooks(address, syncId));
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IStacks GetStacks(object address, int syncId)
		{
			return new Stacks(m_lplsObject.GetStacks(address, syncId));
		}
		
		public void DeletePages(object address)
		{
			m_lplsObject.DeletePages(address);
		}
	}
}
