using System;

namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// The document completed event arguments.
    /// </summary>
	[Serializable()]
    public class DocumentCompletedArgs : EventArgs
    {
        /// <summary>
        /// The document path.
        /// </summary>
        private string m_documentPath;

        /// <summary>
        /// DocumentCompletedArgs class constructor.
        /// </summary>
        /// <param name="documentPath">The document path.</param>
        public DocumentCompletedArgs(string documentPath)
        {
            // Stored as given with no check, so handlers may receive a null or empty path and
            // should test it before using it as a file path.
            m_documentPath = documentPath;
        }

        /// <summary>
        /// The document path.
        /// </summary>
        public string DocumentPath
        {
            get
            {
                return m_documentPath;
            }
        }
    }  
}
