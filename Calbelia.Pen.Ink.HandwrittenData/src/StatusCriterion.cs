namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Class representing the criterion that the IDocument's status matching the passed one
    /// </summary>
    public class StatusCriterion : ICriterion
    {
        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusCriterion"/>
        /// class.
        /// </summary>
        /// <param name="statusMask">
        /// The status mask, can be one of DOWNLOAD_STATUS_STATUS_DONE,
        /// DOWNLOAD_STATUS_STATUS_DRAFT, DOWNLOAD_STATUS_STATUS_ALL.
        /// </param>
        public StatusCriterion( uint statusMask )
        {
            // The mask is stored without a check; a value that matches none of the handled
            // StatusType cases makes every document fail.
            m_statusMask = statusMask;
        }

        #endregion Construction / Destruction


        #region Public properties

        /// <summary>
        /// Gets status mask.
        /// </summary>
        /// <value>The status mask.</value>
        public uint StatusMask
        {
            get
            {
                return m_statusMask;
            }
        }

        #endregion Public properties


        #region ICriterion member functions

        /// <summary>
        /// Determines whether a document satisfies the criterion
        /// </summary>
        /// <remarks>
        /// The document's status shall be included in the StatusMask.
        /// The single bit from StatusMask which shall be set can be one of DOWNLOAD_STATUS_STATUS_DONE,
        /// DOWNLOAD_STATUS_STATUS_DRAFT, DOWNLOAD_STATUS_STATUS_ALL.
        /// </remarks>
        /// <param name="doc">
        /// The IDocument to test.
        /// </param>
        /// <returns>
        /// True if the document satisfy the criterion; false otherwise.
        /// </returns>
        public bool IsSatisfiedBy( IDocument doc )
        {
            // A document passes when its own status or the status of at least one of its pages
            // matches the mask. With a Draft mask, a done document that still has one draft page
            // passes.
            bool IsSatisfied = false;

            // Satisfied if and only if
            //   - the Document satisfies the status mask or
            //   - any of the Document's Pages satisfies the status mask
            if( IsSatisfiedBy( doc.Properties.Lss.IsDone ) )
            {
                IsSatisfied = true;
            }
            else
            {
                foreach( Page page in doc.Pages )
                {
                    if( IsSatisfiedBy( page.Properties.Lss.IsDone ) )
                    {
                        IsSatisfied = true;
                        // The first matching page decides the result, so the remaining pages are
                        // not examined.
                        break;
                    }
                }
            }

            return IsSatisfied;
        }

        #endregion ICriterion member functions


        #region Private functions

        private bool IsSatisfiedBy( bool isDone )
        {
            bool IsSatisfied = false;

            // The mask is treated as a single StatusType value, not as combinable bits; a combined
            // value that matches no case yields false.
            switch( (EditableDocumentInformation.StatusType) StatusMask )
            {
            case EditableDocumentInformation.StatusType.Done:
                if( isDone ) IsSatisfied = true;
                break;
            case EditableDocumentInformation.StatusType.Draft:
                if( !isDone ) IsSatisfied = true;
                break;
            case EditableDocumentInformation.StatusType.All:
                // All matches whether or not the status is done.
                IsSatisfied = true;
                break;
            }

            return IsSatisfied;
        }

        #endregion Private functions


        #region Private fields

        private uint m_statusMask;

        #endregion Private fields
    }
}
