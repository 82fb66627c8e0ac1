using System;

namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// The new document set event arguments.
    /// </summary>
	[Serializable()]
    public class NewDocumentSetArgs : EventArgs
    {
        /// <summary>
        /// The document set.
        /// </summary>
        private IDocumentSet m_documentSet;

        /// <summary>
        /// NewDocumentSetArgs constructor.
        /// </summary>
        /// <param name="documentSet">The document set.</param>
        public NewDocumentSetArgs(IDocumentSet documentSet)
        {
            // Kept as passed with no null check, so handlers receive whatever document set
            // reference the sender supplied.
            m_documentSet = documentSet;
        }

        /// <summary>
        /// The document set.
        /// </summary>
        public IDocumentSet DocumentSet
        {
            get
            {
                return m_documentSet;
            }
        }
    }
}
