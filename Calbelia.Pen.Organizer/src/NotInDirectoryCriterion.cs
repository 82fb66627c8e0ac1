using System;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer {
    /// <summary>
    /// Filter that keeps only documents whose parent folder differs from the folder given at
    /// construction.
    /// </summary>
    public class NotInDirectoryCriterion : ICriterion {

        private String m_directoryPath = null;

        /// <summary>
        /// The folder must be non-null and exist when the criterion is built; it is not checked
        /// again later.
        /// </summary>
        public NotInDirectoryCriterion(String directoryPath) {
            Require.IsTrue(directoryPath != null);
            Require.IsTrue(System.IO.Directory.Exists(directoryPath));

            m_directoryPath = directoryPath;
        }

        // ICriterion implementation

        /// <summary>
        /// Returns true if the document does not have the folder's path
        /// </summary>
        public Boolean IsSatisfiedBy(IDocument doc) {
            // Compares strings exactly, so a trailing separator or different casing in either path
            // counts as a different folder. The cast throws if the document is not an IFolderItem.
            return System.IO.Path.GetDirectoryName(((IFolderItem)doc).Name) != m_directoryPath;
        }
    }
}
