/*
 * Connects managed event handlers to a COM object's connection point. The first subscription calls
 * Init, which finds the connection point on the container; then each added handler gets its own
 * sink object, registered with Advise, whose cookie is kept in a shared list. The COM source calls
 * every registered sink for every event, and a sink forwards only the event whose delegate it
 * holds. Removing a handler finds the first sink with an equal delegate and Unadvises it; when it
 * was the only sink, the connection point is released and the fields are cleared, so the next add
 * starts over through Init. All add and remove calls lock on the provider instance.
 */
namespace LplsLib
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System;
    
    /// <summary>
    /// With no class interface, COM sees the sink only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IPenManagerEvents_SinkHelper : LplsLib._IPenManagerEvents
    {
        
        /// <summary>
        /// Holds the cookie Advise returned; it is zero until then, and remove passes it to
        /// Unadvise to detach this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each sink gets at most one of these five delegates, set by the add method that created
        /// it; the rest stay null.
        /// </summary>
        public _IPenManagerEvents_LocalCopyProgressEventHandler m_LocalCopyProgressDelegate;
        
        public _IPenManagerEvents_PenDockedEventHandler m_PenDockedDelegate;
        
        public _IPenManagerEvents_PenUndockedEventHandler m_PenUndockedDelegate;
        
        public _IPenManagerEvents_OutboxItemAddedEventHandler m_OutboxItemAddedDelegate;
        
        public _IPenManagerEvents_PenUnlockedEventHandler m_PenUnlockedDelegate;
        
        /// <summary>
        /// Internal, so only the provider in this assembly creates sinks.
        /// </summary>
        internal _IPenManagerEvents_SinkHelper()
        {
            // The explicit defaults make the rule plain: a new sink forwards nothing until a
            // delegate is set.
            this.m_dwCookie = 0;
            this.m_LocalCopyProgressDelegate = null;
            this.m_PenUnlockedDelegate = null;
            this.m_OutboxItemAddedDelegate = null;
            this.m_PenUndockedDelegate = null;
            this.m_PenDockedDelegate = null;
        }
        
        /// <summary>
        /// Called by the COM source on every sink; the null check drops the call on sinks that were
        /// created for another event.
        /// </summary>
        public void LocalCopyProgress(string localPath, int BytesCopied, int completed)
        {
            if ((this.m_LocalCopyProgressDelegate != null))
            {
                // Arguments are passed on unchanged.
                this.m_LocalCopyProgressDelegate(localPath, BytesCopied, completed);
            }
        }
        
        /// <summary>
        /// Same forwarding pattern: only the sink made by add_PenDocked has a delegate here.
        /// </summary>
        public void PenDocked(string penId)
        {
            if ((this.m_PenDockedDelegate != null))
            {
                this.m_PenDockedDelegate(penId);
            }
        }
        
        /// <summary>
        /// Forwards only on the sink made by add_PenUndocked.
        /// </summary>
        public void PenUndocked(string penId)
        {
            if ((this.m_PenUndockedDelegate != null))
            {
                this.m_PenUndockedDelegate(penId);
            }
        }
        
        /// <summary>
        /// Takes the same three arguments as LocalCopyProgress and forwards them unchanged.
        /// </summary>
        public void OutboxItemAdded(string localPath, int BytesCopied, int completed)
        {
            if ((this.m_OutboxItemAddedDelegate != null))
            {
                this.m_OutboxItemAddedDelegate(localPath, BytesCopied, completed);
            }
        }
        
        /// <summary>
        /// Forwards only on the sink made by add_PenUnlocked.
        /// </summary>
        public void PenUnlocked(string penId)
        {
            if ((this.m_PenUnlockedDelegate != null))
            {
                this.m_PenUnlockedDelegate(penId);
            }
        }
    }
    
    internal sealed partial class _IPenManagerEvents_EventProvider : LplsLib._IPenManagerEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor; Init asks it for the connection point, so it must stay
        /// valid while handlers are added.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null before the first add and again after the last sink is removed; add tests it to
        /// decide whether to call Init.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Holds every live sink in the order they were added; remove searches it front to back.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Called only from the add methods while the lock is held, so two threads cannot both set
        /// up the connection point.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            // These 16 bytes form the interface ID passed to FindConnectionPoint.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        160,
                        178,
                        86,
                        92,
                        135,
                        82,
                        184,
                        76,
                        135,
                        108,
                        56,
                        27,
                        191,
                        84,
                        114,
                        166});
            // Asks the container for its connection point for that interface ID.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = ((UCOMIConnectionPoint)(tmpConnectionPoint));
            // A new empty list replaces any cleared one, so sinks from an earlier session are
            // never reused.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Each call makes a new sink even for a handler already added, so a handler added twice
        /// fires twice and has to be removed twice.
        /// </summary>
        public void add_LocalCopyProgress(_IPenManagerEvents_LocalCopyProgressEventHandler handler)
        {
            // The lock guards the connection point and the list, which all add and remove methods
            // share.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazily connects on the first subscription, or again after the last remove
                // released the connection.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IPenManagerEvents_SinkHelper tmpSinkHelper = new _IPenManagerEvents_SinkHelper();
                int tmpCookie;
                // Advise runs before the delegate is stored, so any event arriving in between is
                // ignored by the sink's null check rather than lost in an error.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_LocalCopyProgressDelegate = handler;
                // If Advise throws, this line is skipped and the finally block still releases the
                // lock.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A handler that was never added changes nothing: the loop ends without a match.
        /// </summary>
        public void remove_LocalCopyProgress(_IPenManagerEvents_LocalCopyProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null after the last sink was removed, so the count falls back to 0
                // and the loop is skipped.
                int tmpCountInts = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (int i = 0; (i < tmpCountInts); i = (i + 1))
                {
                    _IPenManagerEvents_SinkHelper tmpSinkHelper = ((_IPenManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Delegate Equals compares target and method, so an equal delegate built anew
                    // still matches the stored one.
                    if (((tmpSinkHelper.m_LocalCopyProgressDelegate != null) 
                                && tmpSinkHelper.m_LocalCopyProgressDelegate.Equals(handler)))
                    {
                        // Removing at i is safe because the loop always breaks right after, so the
                        // shifted indexes are never read.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // tmpCountInts is the count before removal; with two sinks it is 2, so the
                        // connection point is kept, and with one it is 1, so the connection is
                        // torn down below.
                        if ((tmpCountInts != 1))
                        {
                            break;
                        }
                        // Releasing the wrapper here drops the managed reference to the connection
                        // point once no sink uses it.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        // Clearing both fields sends the next add back through Init.
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same add pattern as add_LocalCopyProgress, storing the handler in the PenDocked slot of
        /// a new sink.
        /// </summary>
        public void add_PenDocked(_IPenManagerEvents_PenDockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IPenManagerEvents_SinkHelper tmpSinkHelper = new _IPenManagerEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Stored after Advise, as in the other add methods.
                tmpSinkHelper.m_PenDockedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same search and teardown as remove_LocalCopyProgress, matching only sinks that hold a
        /// PenDocked delegate.
        /// </summary>
        public void remove_PenDocked(_IPenManagerEvents_PenDockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmpCountInts = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (int i = 0; (i < tmpCountInts); i = (i + 1))
                {
                    _IPenManagerEvents_SinkHelper tmpSinkHelper = ((_IPenManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_PenDockedDelegate != null) 
                                && tmpSinkHelper.m_PenDockedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCountInts != 1))
                        {
                            break;
                        }
                        // Reached only when this was the sole sink of any kind, since the count
                        // covers sinks for all five events.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same add pattern, for the PenUndocked slot.
        /// </summary>
        public void add_PenUndocked(_IPenManagerEvents_PenUndockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IPenManagerEvents_SinkHelper tmpSinkHelper = new _IPenManagerEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_PenUndockedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same remove pattern, for PenUndocked sinks.
        /// </summary>
        public void remove_PenUndocked(_IPenManagerEvents_PenUndockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmpCountInts = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (int i = 0; (i < tmpCountInts); i = (i + 1))
                {
                    _IPenManagerEvents_SinkHelper tmpSinkHelper = ((_IPenManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_PenUndockedDelegate != null) 
                                && tmpSinkHelper.m_PenUndockedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCountInts != 1))
                        {
                            break;
                        }
                        // Reached only when the sole remaining sink of any event is removed.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same add pattern, for the OutboxItemAdded slot.
        /// </summary>
        public void add_OutboxItemAdded(_IPenManagerEvents_OutboxItemAddedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IPenManagerEvents_SinkHelper tmpSinkHelper = new _IPenManagerEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OutboxItemAddedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same remove pattern, for OutboxItemAdded sinks.
        /// </summary>
        public void remove_OutboxItemAdded(_IPenManagerEvents_OutboxItemAddedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmpCountInts = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (int i = 0; (i < tmpCountInts); i = (i + 1))
                {
                    _IPenManagerEvents_SinkHelper tmpSinkHelper = ((_IPenManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_OutboxItemAddedDelegate != null) 
                                && tmpSinkHelper.m_OutboxItemAddedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCountInts != 1))
                        {
                            break;
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same add pattern, for the PenUnlocked slot.
        /// </summary>
        public void add_PenUnlocked(_IPenManagerEvents_PenUnlockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IPenManagerEvents_SinkHelper tmpSinkHelper = new _IPenManagerEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_PenUnlockedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same remove pattern, for PenUnlocked sinks.
        /// </summary>
        public void remove_PenUnlocked(_IPenManagerEvents_PenUnlockedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int tmpCountInts = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (int i = 0; (i < tmpCountInts); i = (i + 1))
                {
                    _IPenManagerEvents_SinkHelper tmpSinkHelper = ((_IPenManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_PenUnlockedDelegate != null) 
                                && tmpSinkHelper.m_PenUnlockedDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCountInts != 1))
                        {
                            break;
                        }
                        // As in the other remove methods, only the removal of the last sink
                        // releases the connection point.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when the object is not a connection point
        /// container; no connection is made until the first add.
        /// </summary>
        public _IPenManagerEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Dispose called as part of IDisposable usage
        /// </summary>
        public void Dispose()
        {
            // Runs the Finalize cleanup now, and SuppressFinalize then keeps the garbage collector
            // from running it a second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
