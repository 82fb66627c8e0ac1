namespace Calbelia.Diagnostics.Log
{
    using System;

    /// <summary>
    /// Where a <see cref="TraceNode"/> opens: the sequence id of its first item and, for a logged
    /// method entry, the entry's parameters.
    /// </summary>
    [Serializable]
    public class OpenContext
    {
        /// <summary>
        /// A node opened by an item written inside the method, not by its entry.
        /// </summary>
        public OpenContext(int sequenceId) : this(sequenceId, false, new string[0])
        {
        }

        public OpenContext(int sequenceId, bool logged, string[] parameters)
        {
            m_sequenceId = sequenceId;
            m_logged = logged;
            m_parameters = parameters;
        }

        public int SequenceId
        {
            get { return m_sequenceId; }
        }

        private int m_sequenceId;
        private bool m_logged;
        private string[] m_parameters;
    }
}
