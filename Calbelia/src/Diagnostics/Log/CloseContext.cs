namespace Calbelia.Diagnostics.Log
{
    using System;

    /// <summary>
    /// Where a <see cref="TraceNode"/> closes: the sequence id of the method exit and its result.
    /// </summary>
    [Serializable]
    public class CloseContext
    {
        public CloseContext(int sequenceId, bool logged, string result)
        {
            m_sequenceId = sequenceId;
            m_logged = logged;
            m_result = result;
        }

        public int SequenceId
        {
            get { return m_sequenceId; }
        }

        private int m_sequenceId;
        private bool m_logged;
        private string m_result;
    }
}
