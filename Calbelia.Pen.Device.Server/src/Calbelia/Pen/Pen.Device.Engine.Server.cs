/*
 * Shares one COM pen manager process-wide, turns COM errors from the pen into pen-not-available
 * exceptions, and caches a pen's memory status under a per-instance lock. Start must run before
 * PenManager returns anything but null, and Exit drops the manager reference and forces a garbage
 * collection. PenMemoryStatus loads the status lazily on first read, re-reads it on Refresh and
 * clears it on undock. When a read yields a new or different status, it calls the owning pen's
 * OnMemoryChange after the lock is released.
 */
namespace Calbelia.Pen {
public class LplsServices {
    private const string LplsPenNotConnectedMessage = "Pen is not connected";
    private const string LplsPenLockedMessage = "Pen is locked";
    private const string LplsPenNotAvailableMessage = "Pen is not available";
    private const string LplsTransactionNotAvailableMessage = "Transaction is not available";
    private const int LplsPenNotConnectedErrorCode = -2147220735;
    private const int LplsPenLockedErrorCode = -2147220694;
    private static LplsLib.PenManager m_lplsPenManager;
    internal static System.Exception LplsPenNotAvailableException() {
        return new Calbelia.Pen.Device.PenNotAvailableException(LplsPenNotConnectedMessage);
    }
    internal static System.Exception LplsPenNotAvailableException(System.Exception innerException) {
        // The cast requires a COMException, and any other exception type fails the cast here.
        int errorCode =
            ((System.Runtime.InteropServices.COMException)innerException).ErrorCode;
        // Two known error codes get their own messages. Every other code falls through to the
        // generic not-available message.
        if (errorCode == LplsPenNotConnectedErrorCode) {
            return
                new
                Calbelia.Pen.Device.PenNotAvailableException(LplsPenNotConnectedMessage,
                                                             innerException);
        }
        else {
            if (errorCode == LplsPenLockedErrorCode) {
                return
                    new
                    Calbelia.Pen.Device.PenNotAvailableException(LplsPenLockedMessage,
                                                                 innerException);
            }
            else {
                return
                    new
                    Calbelia.Pen.Device.PenNotAvailableException(LplsPenNotAvailableMessage,
                                                                 innerException);
            }
        }
    }
    public static LplsLib.PenManager PenManager { get { return m_lplsPenManager; } }
    public static void Start() {
        m_lplsPenManager = new LplsLib.PenManagerClass();
    }
    public static void Exit() {
        ExitLpls();
        // Passing true makes the runtime collect garbage before returning, after the manager
        // reference has been dropped.
        System.GC.GetTotalMemory(true);
    }
    /// <summary>
    /// NoInlining keeps the clearing of the reference in its own call, apart from Exit's frame,
    /// before the collection runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
    ]
    private static void ExitLpls() {
        m_lplsPenManager = null;
    }
}
}
namespace Calbelia.Pen.Device.Server {
internal class PenMemoryStatus {
    private Pen m_pen;
    private LplsLib.MemoryStatus m_status = null;
    public PenMemoryStatus(Calbelia.Pen.Device.Server.Pen pen) {
        m_pen = pen;
    }
    /// <summary>
    /// Ready is true only after a status has been loaded and no undock has cleared it since.
    /// </summary>
    public bool Ready { get { return !((object)m_status == null); } }
    public LplsLib.MemoryStatus LplsStatus {
        get {
            ReadStatus();
            return m_status;
        }
    }
    public void Refresh() {
        bool changed = false;
        LplsLib.MemoryStatus previousStatus;
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = SyncRoot);
        try {
    // The old status is captured under the lock so the comparison below sees a consistent pair.
    previousStatus = m_status;
        try {
            m_status = m_pen.LplsPen.GetMemoryStatus();
            // A status counts as changed if none existed before or if any of the four counters
            // differ. For example, StrokesUsed going from 10 to 11 sets changed.
            if ((object)previousStatus == null ||
                ((LplsLib.IMemoryStatus)previousStatus).StrokesUsed !=
                ((LplsLib.IMemoryStatus)m_status).StrokesUsed ||
                ((LplsLib.IMemoryStatus)previousStatus).ParametersUsed !=
                ((LplsLib.IMemoryStatus)m_status).ParametersUsed ||
                ((LplsLib.IMemoryStatus)previousStatus).StrokesTotal !=
                ((LplsLib.IMemoryStatus)m_status).StrokesTotal ||
                ((LplsLib.IMemoryStatus)previousStatus).ParametersTotal !=
                ((LplsLib.IMemoryStatus)m_status).ParametersTotal) {
                changed = true;
            };
        }
        catch (System.Runtime.InteropServices.COMException exception) {
            throw Calbelia.Pen.LplsServices.LplsPenNotAvailableException((System.Exception)exception);
        };
        } finally {
            System.Threading.Monitor.Exit(syncRoot);
        };
        // The notification runs after the lock is released, so the pen's handler does not run
        // while holding this object's lock.
        if (changed) {
            m_pen.OnMemoryChange(this);
        };
    }
    public void OnPenUnlocked() {
      // ReadStatus loads only when nothing is cached, so a status cached before the unlock is not
      // re-read here.
      Calbelia.Delegates.AsyncInvoke((Calbelia.Delegates.Void)delegate() {
            ReadStatus();
        });
    }
    public void OnPenUndocked() {
        object syncRoot;
        System.Threading.Monitor.Enter(syncRoot = SyncRoot);
        try {
            // Clearing the status makes Ready false, and the next LplsStatus read loads it again.
            m_status = null;
        } finally {
            System.Threading.Monitor.Exit(syncRoot);
        };
    }
    /// <summary>
    /// The lock is the instance itself.
    /// </summary>
    private object SyncRoot { get { return (object)this; } }
    private void ReadStatus() {
        // The outer check skips locking when a status is cached. The inner check stops two threads
        // from both loading and both notifying.
        if ((object)m_status == null) {
            bool changed = false;
            object syncRoot;
            System.Threading.Monitor.Enter(syncRoot = SyncRoot);
            try {
                if ((object)m_status == null) {
                    try {
                    m_status = m_pen.LplsPen.GetMemoryStatus();
                    changed = true;
                }
                catch (System.Runtime.InteropServices.COMException exception) {
                    throw Calbelia.Pen.LplsServices.LplsPenNotAvailableException((System.Exception)exception);
                };
                };
            } finally {
                System.Threading.Monitor.Exit(syncRoot);
            };
            // Only a thread that actually loaded the status notifies, and it does so outside the
            // lock.
            if (changed) {
                m_pen.OnMemoryChange(this);
            };
        };
    }
}
}
