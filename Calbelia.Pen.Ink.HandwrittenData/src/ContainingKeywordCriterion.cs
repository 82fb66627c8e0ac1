namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Criterion to select FolderItem containing the search text.
    /// </summary>
    public class ContainingKeywordCriterion : ContainingTextCriterion
    {
        /// <summary>
        /// Constructor, enables for search text, matches exact.
        /// </summary>
        public ContainingKeywordCriterion(string text) : base(text)
        {
            // Keywords must match exactly, and single-word handwriting matching must match the
            // whole candidate.
            MatchesExactly = true;
        }   
    }
}
