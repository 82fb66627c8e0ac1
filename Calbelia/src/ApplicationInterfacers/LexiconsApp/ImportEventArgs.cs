using System;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	/// <summary>
	/// Immutable snapshot of import progress: every count is set once by the constructor and is
	/// readonly, so a handler sees the values as they were when the event was raised.
	/// </summary>
	public class ImportEventArgs : EventArgs
	{
        /// <summary>
        /// Nb of lexicons imported.
        /// </summary>
        private readonly int m_nbOfImportedLexicons = 0;

        /// <summary>
        /// Nb of lexicons to import.
        /// </summary>
        private readonly int m_nbOfLexiconsToImport = 0;

        /// <summary>
        /// Nb of words imported.
        /// </summary>
        private readonly int m_nbTotalOfImportedRecords = 0;

        /// <summary>
        /// Nb of words skipped because of a weird data or something we cannot do anything about (format, duplicate, ...).
        /// </summary>
        private readonly int m_nbTotalOfSkippedRecords = 0;

        /// <summary>
        /// Nb of lexicons skipped because of a weird data or something we cannot do anything about (format, duplicate, ...).
        /// </summary>
        private readonly int m_nbTotalOfSkippedLexicons = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nbOfImportedLexicons">Nb of lexicons already imported</param>
        /// <param name="nbOfLexiconsToImport">Nb of lexicons to import</param>
        /// <param name="nbTotalOfImportedRecords">Nb of words already imported</param>
        /// <param name="nbTotalOfSkippedRecords">Nb of words skipped</param>
        /// <param name="nbTotalOfSkippedLexicons">Nb of lexicons skipped</param>
        public ImportEventArgs(
            int nbOfImportedLexicons,
            int nbOfLexiconsToImport,
            int nbTotalOfImportedRecords,
            int nbTotalOfSkippedRecords,
            int nbTotalOfSkippedLexicons)
        {
            // The five ints are positional and none is checked, so two swapped arguments still
            // compile, and negative or inconsistent counts reach handlers unchanged.
            m_nbOfImportedLexicons = nbOfImportedLexicons;

            m_nbOfLexiconsToImport = nbOfLexiconsToImport;

            m_nbTotalOfImportedRecords = nbTotalOfImportedRecords;

            m_nbTotalOfSkippedRecords = nbTotalOfSkippedRecords;

            m_nbTotalOfSkippedLexicons = nbTotalOfSkippedLexicons;
        }

        /// <summary>
        /// Tells how many lexicons have already been imported.
        /// </summary>
        public int NbOfImportedLexicons
        {
            get { return m_nbOfImportedLexicons; }
        }

        /// <summary>
        /// Tells how many lexicons should be imported.
        /// </summary>
        public int NbOfLexiconsToImport
        {
            // This can be zero because nothing checks it, so guard before computing a ratio; for
            // example, 3 imported of 12 gives 25%.
            get { return m_nbOfLexiconsToImport; }
        }

        ///<summary>
        /// Tells how many words have already been imported.
        ///</summary>
		public int NbTotalOfImportedRecords
		{
            get { return m_nbTotalOfImportedRecords; }
		}

        ///<summary>
        /// Tells how many words have been skipped because of a weird data.
        ///</summary>
		public int NbTotalOfSkippedRecords
		{
            get { return m_nbTotalOfSkippedRecords; }
		}

        ///<summary>
        /// Tells how many lexicons have been skipped because of a weird data.
        ///</summary>
		public int NbTotalOfSkippedLexicons
		{
            get { return m_nbTotalOfSkippedLexicons; }
		}
	}
}
