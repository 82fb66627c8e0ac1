namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion to search the documents in repository.
    /// </summary>
    public class NotFormCriterion : ICriterion
    {

        /// <summary>
        /// Tells if the document matches the criterion.
        /// </summary>
        public bool IsSatisfiedBy(IDocument doc)
        {
            // Matches every document whose IsForm flag is false.
            return !(doc.Properties.IsForm);
        }
    }
}
