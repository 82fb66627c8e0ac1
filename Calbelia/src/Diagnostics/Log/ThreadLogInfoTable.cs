/*
 * Maps operating system thread ids to ThreadLogInfo records in a synchronized Hashtable, with a
 * lazily created shared Instance; the public constructor also allows separate tables. Add replaces
 * any record already stored under the same id, and the indexer returns null for an id with no
 * record. Remove drops whatever record is stored under the given record's ThreadId, even if it is
 * a different record.
 */
namespace Calbelia.Diagnostics.Log
{
    using System.Collections;

    public class ThreadLogInfoTable
    {
        #region Public Static Properties

        public static ThreadLogInfoTable Instance
        {
            get
            {
                if (m_table == null)
                {
                    lock (typeof(ThreadLogInfoTable))
                    {
                        if (m_table == null)
                        {
                            m_table = new ThreadLogInfoTable();
                        }
                    }
                }

                return m_table;
            }
        }

        #endregion

        #region Public Constructors

        public ThreadLogInfoTable()
        {
            // The synchronized wrapper serializes writers, so Add and Remove called from different
            // threads don't corrupt the table.
            m_info = Hashtable.Synchronized(new Hashtable());
        }

        #endregion

        #region Public Properties

        public ThreadLogInfo this[int threadId]
        {
            get
            {
                return (ThreadLogInfo) m_info[threadId];
            }
        }

        #endregion

        #region Public Methods

        public void Add(ThreadLogInfo info)
        {
            m_info[info.ThreadId] = info;
        }

        public void Remove(ThreadLogInfo info)
        {
            m_info.Remove(info.ThreadId);
        }
        #endregion

        #region Private Static Fields

        private static ThreadLogInfoTable m_table = null;

        #endregion

        #region Private Fields

        private Hashtable m_info;

        #endregion
    }
}
