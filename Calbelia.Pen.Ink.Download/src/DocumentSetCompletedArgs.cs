using System;

namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// The document set completed event arguments.
    /// </summary>
	[Serializable()]
    public class DocumentSetCompletedArgs : EventArgs
    {
        /// <summary>
        /// The set status.
        /// </summary>
        private DocumentSetCompletionStatus m_status;

        /// <summary>
        /// DocumentSetCompletedArgs constructor
        /// </summary>
        /// <param name="status">The document set completion status.</param>
        public DocumentSetCompletedArgs(DocumentSetCompletionStatus status)
        {
            // The status is set only here and Status has no setter, so every handler of one
            // completion event reads the same value.
            m_status = status;
        }

        /// <summary>
        /// The document set completion status.
        /// </summary>
        public DocumentSetCompletionStatus Status
        {
            get
            {
                return m_status;
            }
        }
    }           
}
