namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion to select FolderItem containing the search language.
    /// </summary>
    public class LanguageCriterion : ICriterion
    {
        private string m_isoLanguage;

        /// <summary>
        /// Constructor, enables for search text.
        /// </summary>
        public LanguageCriterion(LanguageType language)
        {
            // The language is converted once and compared as an ISO string with an exact,
            // case-sensitive match.
            m_isoLanguage =  LanguageConvert.FromLanguageTypeToIso(language);
        }

        /// <summary>
        /// Implement inteface
        /// </summary>
        /// <param name="doc">The document to test</param>
        /// <returns>True if the document isoLanguage is the passed file isoLanguage</returns>
        public bool IsSatisfiedBy(IDocument doc)
        {
            return m_isoLanguage == doc.Properties.IsoLanguage;
        }
    }
}
