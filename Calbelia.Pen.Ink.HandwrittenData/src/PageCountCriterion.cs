using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Class representing the criterion that the IDocument's page count lies within the passed range
    /// </summary>
    public class PageCountCriterion : ICriterion
    {
        #region Public fields

        /// <summary>
        /// CONST - the value indicating that no page count cirterion shall be applied
        /// </summary>
        public const int NO_PAGE_COUNT_SPECIFIED = -1;

        #endregion Public fields

        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="PageCountCriterion"/> class.
        /// </summary>
        /// <param name="minPageCount">
        /// The minPageCount.
        /// </param>
        /// <param name="maxPageCount">
        /// The maxPageCount.
        /// </param>
        public PageCountCriterion( int minPageCount, int maxPageCount )
        {
            // Either bound may be NO_PAGE_COUNT_SPECIFIED; any other value must be zero or more
            // and must not exceed the other bound when that one is given. For example (2, 5) and
            // (-1, 5) pass, while (6, 5) and (-2, 5) fail.
            Require.IsTrue( minPageCount == NO_PAGE_COUNT_SPECIFIED || ( minPageCount >= 0 && ( maxPageCount == NO_PAGE_COUNT_SPECIFIED || !( minPageCount > maxPageCount ) ) ) );
            // This mirrors the check on the minimum for the maximum, so an inverted range is
            // rejected whichever bound is looked at first.
            Require.IsTrue( maxPageCount == NO_PAGE_COUNT_SPECIFIED || ( maxPageCount >= 0 && ( minPageCount == NO_PAGE_COUNT_SPECIFIED || !( maxPageCount < minPageCount ) ) ) );

            m_minPageCount = minPageCount;
            m_maxPageCount = maxPageCount;
        }

        #endregion Construction / Destruction


        #region Public properties

        /// <summary>
        /// Gets the min page count.
        /// </summary>
        /// <value>The min page count.</value>
        public int MinPageCount
        {
            get
            {
                return m_minPageCount;
            }
        }

        /// <summary>
        /// Gets the max page count.
        /// </summary>
        /// <value>The max page count.</value>
        public int MaxPageCount
        {
            get
            {
                return m_maxPageCount;
            }
        }

        #endregion Public properties


        #region ICriterion member functions

        /// <summary>
        /// Determines whether a document satisfies the criterion
        /// </summary>
        /// <remarks>
        /// The document's page count shall be at least MinPageCount and at most MaxPageCount;
        /// a negative bound is not applied.
        /// </remarks>
        /// <param name="doc">
        /// The IDocument to test.
        /// </param>
        /// <returns>
        /// True if the document satisfy the criterion; false otherwise.
        /// </returns>
        public bool IsSatisfiedBy( IDocument doc )
        {
            // A negative bound is skipped, so (-1, -1) accepts every document. Both bounds are
            // inclusive: with (2, 5), documents of 2 to 5 pages pass and documents of 1 or 6 pages
            // fail.
            return ( MinPageCount < 0 || ( MinPageCount >= 0 && doc.Pages.Count >= MinPageCount ) ) &&
                   ( MaxPageCount < 0 || ( MaxPageCount >= 0 && doc.Pages.Count <= MaxPageCount ) );

        }

        #endregion ICriterion member functions


        #region Private fields

        private readonly int m_minPageCount = NO_PAGE_COUNT_SPECIFIED;
        private readonly int m_maxPageCount = NO_PAGE_COUNT_SPECIFIED;

        #endregion Private fields

    }

}
