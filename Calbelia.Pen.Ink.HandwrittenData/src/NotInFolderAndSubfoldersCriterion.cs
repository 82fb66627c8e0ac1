using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;

namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Class representing the criterion that a document ( IDocument ) is not located in the
    /// passed directory or any of its subdirectories.
    /// </summary>
    public class NotInFolderAndSubfoldersCriterion : ICriterion
    {
        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="NotInFolderAndSubfoldersCriterion"/>
        /// class.
        /// </summary>
        /// <param name="directoryPath">
        /// The directory path.
        /// </param>
        public NotInFolderAndSubfoldersCriterion( string directoryPath )
        {
            // The path is kept exactly as passed, with no check or normalisation; both sides are
            // forced to directory form only when a document is tested.
            m_directoryPath = directoryPath;
        }

        #endregion Construction / Destruction

        #region Public properties

        /// <summary>
        /// Gets the directory path to exclude for the criterion.
        /// </summary>
        /// <value>The directory path to exclude for the criterion.</value>
        public string DirectoryPath
        {
            get
            {
                return m_directoryPath;
            }
        }

        #endregion Public properties


        #region ICriterion member functions

        /// <summary>
        /// Determines whether a document satisfies the criterion
        /// </summary>
        /// <remarks>
        /// Is satisfied if the document's directory is not within the directory path to exclude.
        /// </remarks>
        /// <param name="doc">
        /// The IDocument to test.
        /// </param>
        /// <returns>
        /// True if the document satisfy the criterion; false otherwise.
        /// </returns>
        public bool IsSatisfiedBy( IDocument doc )
        {
            // The cast to IFolderItem throws InvalidCastException for a document that does not
            // implement it. The document's own folder is compared, so a document stored inside the
            // excluded folder or any folder below it makes Diff return a non-null result and fails
            // the criterion.
            return PathServices.Diff( PathServices.ForceDirectory( System.IO.Path.GetDirectoryName( ( (IFolderItem) doc ).FullName ) ), PathServices.ForceDirectory( DirectoryPath ) ) == null;
        }

        #endregion ICriterion member functions


        #region Private fields

        private string m_directoryPath = null;

        #endregion Private fields

    }
}
