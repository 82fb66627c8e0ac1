/*
 * Holds ISenderFilter instances in an ArrayList. Add appends a filter, nothing removes one, and
 * enumeration yields the filters in the order they were added.
 */
using System.Collections;

namespace Calbelia.FileSystem.AccessManager
{
	public class SenderFilterList : IEnumerable
	{
		IList		m_senderFilterList;

		public SenderFilterList()
		{
			m_senderFilterList = new ArrayList();
		}

		public void Add(ISenderFilter filter)
		{
			m_senderFilterList.Add(filter);
		}

		public IEnumerator GetEnumerator()
		{
			return m_senderFilterList.GetEnumerator();
		}
	}
}
