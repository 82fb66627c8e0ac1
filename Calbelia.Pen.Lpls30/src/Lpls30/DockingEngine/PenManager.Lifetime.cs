/*
 * Ties this manager's lifetime to the platform's docking-engine pen manager. The constructor
 * creates the platform object and subscribes five handlers to its copy-progress, outbox, docking,
 * undocking and unlock events. Dispose(bool) removes the same five subscriptions and releases the
 * object. The field m_lplsObject is the only link between the two, so any handler added in one
 * method must be mirrored in the other.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.Lpls30.DockingEngine
{
    public partial class PenManager
    {
        /// <summary>
        /// Creates the platform's pen manager and forwards its events as this manager's.
        /// </summary>
        public PenManager()
        {
            // Here the platform type is created directly by its own name.
            m_lplsObject = new Evmetix.Lpls30.DockingEngine.PenManager();
            m_lplsObject.LocalCopyProgress += new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_LocalCopyProgressEventHandler(OnLocalCopyProgress);
            m_lplsObject.OutboxItemAdded += new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_OutboxItemAddedEventHandler(OnOutboxItemAdded);
            m_lplsObject.PenDocked += new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenDockedEventHandler(OnPenDocked);
            m_lplsObject.PenUndocked += new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenUndockedEventHandler(OnPenUndocked);
            m_lplsObject.PenUnlocked += new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenUnlockedEventHandler(OnPenUnlocked);
        }

        /// <summary>
        /// Unhooks the platform's events and releases its pen manager; from the finalizer only the
        /// reference is dropped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Clearing the field before anything else makes a repeated Dispose a no-op, because it
            // then sees null.
            Evmetix.Lpls30.DockingEngine.PenManager lplsObject = m_lplsObject;
            m_lplsObject = null;
            // Called with disposing false, the method only drops the reference and leaves the
            // object's events and release alone.
            if (!disposing || lplsObject == null)
                return;
            lplsObject.LocalCopyProgress -= new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_LocalCopyProgressEventHandler(OnLocalCopyProgress);
            // Removal matches on target and method, so this new delegate detaches the one attached
            // in the constructor.
            lplsObject.OutboxItemAdded -= new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_OutboxItemAddedEventHandler(OnOutboxItemAdded);
            lplsObject.PenDocked -= new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenDockedEventHandler(OnPenDocked);
            lplsObject.PenUndocked -= new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenUndockedEventHandler(OnPenUndocked);
            lplsObject.PenUnlocked -= new Evmetix.Lpls30.DockingEngine._IPenManagerEvents_PenUnlockedEventHandler(OnPenUnlocked);
            // Either Dispose or ReleaseComObject is used, never both; an object that is neither is
            // left to the garbage collector.
            IDisposable disposable = lplsObject as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            else if (Marshal.IsComObject(lplsObject))
                Marshal.ReleaseComObject(lplsObject);
        }
    }
}
