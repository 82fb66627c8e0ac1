namespace Calbelia.PlugIns
{
    using System;

    /// <summary>
    /// Provides a convenient abstract base class for developing plug-ins.
    /// </summary>
    public abstract class AbstractPlugIn: IPlugIn
    {
        #region [Fields]
        /// <summary>
        /// Assigned only in the constructor, so it never changes or becomes null afterwards.
        /// </summary>
        private IPlatform m_platform;
        #endregion

        #region [.ctor]
        /// <summary>
        /// Initializes a new instance of the AbstractPlugIn class.
        /// </summary>
        public AbstractPlugIn(
            IPlatform platform
            )
        {
            // The check fails construction early, which keeps Platform non-null and lets Selection
            // dereference it without a guard.
            if (platform == null)
                throw new ArgumentNullException("platform");

            m_platform = platform;
        }
        #endregion

        #region [Properties]
        /// <summary>
        /// Gets the platform on which this plug-in is running.
        /// </summary>
        public IPlatform Platform
        {
            get { return m_platform; }
        }

        /// <summary>
        /// Gets the current selection in the application.
        /// </summary>
        public ISelection Selection
        {
            // Nothing is cached here; every read asks the platform again, so two reads may return
            // different selections. Keep one result in a local variable when an operation needs a
            // consistent view.
            get { return this.Platform.Selection; }
        }
        #endregion

        #region [Methods]
        /// <summary>
        /// Called by Platform when the plug-in should initialize itself.
        /// </summary>
        public virtual void Init()
        {
        }

        /// <summary>
        /// Perform any clean-up necessary.
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Called by Platform when the selection in the application has changed.
        /// </summary>
        public virtual void SelectionChanged()
        {
        }

        /// <summary>
        /// Executes the specified action.
        /// </summary>
        /// <param name="action">The action to be executed.</param>
        /// <param name="selection">The current selection.</param> 
        /// <param name="parameters">The parameters to the action.</param> 
        /// <returns>The return value of the action. The actual meaning of this value is specific to the platform.</returns>
        public abstract object Run(
            IAction action,
            ISelection selection,
            object[] parameters
            );
        #endregion
    }
}
