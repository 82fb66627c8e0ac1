namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// IRepositoryItemVisitor defines the interface of an object that visits repository structure,
    /// implementing the Visitor design pattern.
    /// Actions to perform during the visit are specific, and depend also on the type of traversal
    /// that can be recursive or not.
    /// </summary>
    /// <remarks>
    /// Implementation of an Active Visitor that stops the traversal recursion.
    /// </remarks>
    public abstract class RepositoryItemVisitor: IRepositoryItemVisitor
    {

        /// <summary>
        /// Defines the type of visit, that can be recursive or not.
        /// </summary>
        protected bool m_isRecursive;



        /// <summary>
        /// Set to true to cancel recusion traversal visit.
        /// </summary>
        private bool m_stopIsRequested;


        /// <summary>
        /// See IRepositoryItemVisitor.
        /// </summary>
        public abstract void VisitRepository(IRepository rep);


        /// <summary>
        /// See IRepositoryItemVisitor.
        /// </summary>
        public abstract void VisitFolder(IFolder folder);


        /// <summary>
        /// See IRepositoryItemVisitor.
        /// </summary>
        public abstract void VisitDocument(IDocument doc);

        /// <summary>
        /// Constructor.
        /// </summary>
        protected RepositoryItemVisitor()
        {
            // A new visitor is recursive and not stopped by default.
            m_isRecursive = true;
            m_stopIsRequested = false;

        }


        /// <summary>
        /// Tells what's the traversal type.
        /// </summary>
        public bool IsRecursive
        {
            get { return m_isRecursive; }
            set { m_isRecursive = value; }
        }


        /// <summary>
        /// Set to tue to cancel the recusion traversal represented by the visitor.
        /// This property can be set in some child nodes during the recursion.
        /// </summary>
        public bool StopIsRequested
        {
            get
            {

                // The lock lets another thread set a stop request during a traversal and have it
                // seen reliably.
                lock (this)
                {

                    return m_stopIsRequested;
                }
            }
            set
            {

                lock (this)
                {

                    m_stopIsRequested = value;
                }
            }
        }


    }
}
