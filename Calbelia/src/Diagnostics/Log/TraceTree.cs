namespace Calbelia.Diagnostics.Log
{
    using System;

    /// <summary>
    /// The trace of one thread, that its <see cref="TraceNode"/>s and <see cref="StatementLeaf"/>s
    /// belong to.
    /// </summary>
    [Serializable]
    public class TraceTree
    {
        public TraceTree(string threadNamespace)
        {
            m_threadNamespace = threadNamespace;
        }

        /// <summary>
        /// The <see cref="ThreadLogInfo.ThreadNamespace"/> of the thread.
        /// </summary>
        public string ThreadNamespace
        {
            get { return m_threadNamespace; }
        }

        private string m_threadNamespace;
    }
}
