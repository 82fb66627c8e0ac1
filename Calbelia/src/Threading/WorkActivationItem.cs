using System;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    /// <summary>
    /// Runs a handler on the queue; the caller does not wait for it (see
    /// <see cref="SynchronousWorkActivationItem"/> for the waiting form).
    /// </summary>
    [Serializable()]
    public class WorkActivationItem : ActivationItem
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Constructon/Destructors.
        public WorkActivationItem(WorkActivationHandler handler)
        {
            m_handler = handler;
        }
        #endregion

        #region Methods

		/// <summary>
		/// Errors from the handler are logged, not rethrown, so base.Run still runs and the queue
		/// moves on.
		/// </summary>
		public override void Run(ActivationQueue queue)
		{
    		try
    		{
        		m_handler();
    		}
    		catch (Exception e)
    		{
        		Log.Error(e);
    		}
		    base.Run(queue);
		}
        #endregion

        #region Instance Attributes

        private WorkActivationHandler m_handler;

        #endregion

    }
}
