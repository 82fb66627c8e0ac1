/*
 * Changes the current thread's priority for the lifetime of the object and restores the saved one
 * on Dispose. Both steps use Thread.CurrentThread, so disposal must happen on the thread that
 * created it.
 */
using System;
using System.Threading;

namespace Calbelia.Threading
{
    internal class ThreadPriorityBooster : IDisposable
    {
        #region Instance Attributes

        ThreadPriority m_priority;

        #endregion

        #region Constructon/Destructors.


        public ThreadPriorityBooster(ThreadPriority priority)
        {
            // The previous priority is saved before the change so Dispose can put it back.
            m_priority = Thread.CurrentThread.Priority;
            Thread.CurrentThread.Priority = priority;
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            Thread.CurrentThread.Priority = m_priority;
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
