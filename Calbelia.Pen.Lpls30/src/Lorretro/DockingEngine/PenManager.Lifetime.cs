/*
 * Ties this manager's lifetime to the platform's docking-engine pen manager. The constructor
 * creates the platform object and subscribes five handlers to its docking, undocking, unlock,
 * unsupported-pen and copy-progress events. Dispose(bool) removes the same five subscriptions and
 * releases the object. The field m_lplsObject is the only link between the two methods, so the
 * handler list must be kept identical in both.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.Lorretro.DockingEngine
{
    public partial class PenManager
    {
        /// <summary>
        /// Creates the platform's pen manager and forwards its events as this manager's.
        /// </summary>
        public PenManager()
        {
            // Created through its class type and stored as the interface type that the field
            // declares.
            m_lplsObject = new Evmetix.Lorretro.DockingEngine.PenManagerClass();
            m_lplsObject.LocalCopyProgress += new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_LocalCopyProgressEventHandler(OnLocalCopyProgress);
            m_lplsObject.PenDocked += new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenDockedEventHandler(OnPenDocked);
            m_lplsObject.UnsupportedPenDocked += new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_UnsupportedPenDockedEventHandler(OnUnsupportedPenDocked);
            m_lplsObject.PenUndocked += new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenUndockedEventHandler(OnPenUndocked);
            m_lplsObject.PenUnlocked += new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenUnlockedEventHandler(OnPenUnlocked);
        }

        /// <summary>
        /// Unhooks the platform's events and releases its pen manager; from the finalizer only the
        /// reference is dropped.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Taking the reference and clearing the field first means a second Dispose finds null
            // and returns at once.
            Evmetix.Lorretro.DockingEngine.PenManager lplsObject = m_lplsObject;
            m_lplsObject = null;
            // On the finalizer path, where disposing is false, the platform object is not touched;
            // only the field is cleared.
            if (!disposing || lplsObject == null)
                return;
            // Each removal builds a new delegate over the same method and instance. Delegate
            // removal matches on both, so this detaches the handler that the constructor added.
            lplsObject.LocalCopyProgress -= new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_LocalCopyProgressEventHandler(OnLocalCopyProgress);
            lplsObject.PenDocked -= new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenDockedEventHandler(OnPenDocked);
            lplsObject.UnsupportedPenDocked -= new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_UnsupportedPenDockedEventHandler(OnUnsupportedPenDocked);
            lplsObject.PenUndocked -= new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenUndockedEventHandler(OnPenUndocked);
            lplsObject.PenUnlocked -= new Evmetix.Lorretro.DockingEngine._IPenManagerEvents_PenUnlockedEventHandler(OnPenUnlocked);
            // Released through IDisposable when the object supports it, otherwise through
            // ReleaseComObject when it is a COM wrapper. Any other object is simply dropped.
            IDisposable disposable = lplsObject as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            else if (Marshal.IsComObject(lplsObject))
                Marshal.ReleaseComObject(lplsObject);
        }
    }
}
