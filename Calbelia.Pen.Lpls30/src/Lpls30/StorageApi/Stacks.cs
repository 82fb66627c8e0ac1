/*
 * A pen's stacks as returned by Pen.GetStacks. Zero-based indexes map to the library's one-based
 * Item, so this[0] reads Item(1). Items are wrapped in Stack, and foreach goes through
 * StackEnumerator.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Stacks : Calbelia.Pen.Lpls.StorageApi.IStacks, System.Collections.IEnumerable
	{
		private Evmetix.Lpls30.StorageAPI.IStacks m_lplsObject;
		public Stacks(Evmetix.Lpls30.StorageAPI.IStacks lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Count
		{
			get {
				return m_lplsObject.Count;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IStack this[int index]
		{
			get {
				return new Stack((Evmetix.Lpls30.StorageAPI.IStack)m_lplsObject.Item(index + 1));
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new StackEnumerator(m_lplsObject.GetEnumerator());
		}
	}
}
