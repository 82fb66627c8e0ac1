/*
 * Base for activation items a caller can wait on. The constructor creates an unset
 * ManualResetEvent, Signal sets it, and Wait blocks until then. After the first completed wait the
 * event is closed and dropped, so later waits go straight to the base class.
 */
using System;
using System.Threading;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Threading
{
    [Serializable()]
    public class SynchronousActivationItem : ActivationItem
    {
        #region Constructon/Destructors.

        public SynchronousActivationItem() : base()
        {
            m_done = new ManualResetEvent(false);
        }

        #endregion

        #region Methods

        public override bool Wait(ActivationQueue queue)
        {
            // Null means an earlier Wait already completed and disposed the event.
            if (null != m_done)
            {
                // Wait for completion
                m_done.WaitOne();

                // Close and remove the wait event
                // because we do not need it anymore
                m_done.Close();

                m_done = null;
            }

            return base.Wait(queue);
        }
        
        public override void Signal(ActivationQueue queue)
        {
            // A manual-reset event stays set, so a Wait that starts after this call returns
            // immediately.
            m_done.Set();
        }

        #endregion

        #region Instance Attributes

        private ManualResetEvent m_done;

        #endregion

    }
}
