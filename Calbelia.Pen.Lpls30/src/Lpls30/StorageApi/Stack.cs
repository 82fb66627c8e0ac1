/*
 * A stack of copies of the page at one address. GetPage selects a copy by passing its copy number
 * to the library unchanged. The indexer selects by zero-based position and adds one before calling
 * Item, so the two take different kinds of argument.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Stack : Calbelia.Pen.Lpls.StorageApi.IStack, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IStack m_lplsObject;
		public Stack(Evmetix.Lpls30.StorageAPI.IStack lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public string PageAddress
		{
			get {
				return m_lplsObject.PageAddress;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IStackPage GetPage(int CopyNumber)
		{
			return new StackPage(m_lplsObject.GetPage(CopyNumber));
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IStackPage this[int index]
		{
			get {
				return new StackPage((Evmetix.Lpls30.StorageAPI.IStackPage)m_lplsObject.Item(index + 1));
			}
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new StackPageEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
