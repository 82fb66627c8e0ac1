namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion to search the documents in repository.
    /// </summary>
    public class AnyDocumentCriterion : ICriterion
    {

        /// <summary>
        /// Tells if the document matches the criterion.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool IsSatisfiedBy(IDocument doc)
        {
            // Matches every document, including null.
            return true;
        }
    }
}
