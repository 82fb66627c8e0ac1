/*
 * Keeps one receiver per event sender in a process-wide table and relays that sender's numbered
 * events to local EventHandler subscribers. Each receiver stores a MultiDispatchDelegate per event
 * id. The first handler for an id registers the receiver's OnEvent callback with the sender, and
 * when an id loses its last handler that registration is removed remotely. Incoming OnEvent calls
 * look up the id and dispatch to the stored handlers. Socket failures null the sender, after which
 * the EventSender getter throws EventSenderNotAvailableException, which callers log rather than
 * rethrow. Process exit, domain unload and session end tear the table down.
 */
namespace Calbelia.Runtime.Remoting
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Net.Sockets;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Messaging;
    using System.Windows.Forms;
    using Calbelia.Core;
    using Calbelia.Diagnostics.Log;
    using Microsoft.Win32;

    public class EventReceiver: MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Lock for m_localEvents. Every read or change of the event table is made under it,
        /// including inside RemoveLocalEvents, whose callers already hold it.
        /// </summary>
        private object SyncEvents
        {
            get
            {
                return m_localEvents.SyncRoot;
            }
        }

        /// <summary>
        /// Shared by all receivers because it forwards to the single static Log instance.
        /// </summary>
        public static System.Diagnostics.TraceLevel TraceLevel
        {
            get
            {
                return Log.TraceLevel;
            }
            set
            {
                Log.TraceLevel = value;
            }
        }

        private string EventSenderDescription
        {
            get
            {
                return m_eventSenderDescription;
            }
        }

        /// <summary>
        /// True when the only entry left is the id -1 disposal listener added by the constructor
        /// and it has at most one handler, meaning no caller subscriptions remain. Expects that
        /// single remaining key to be -1.
        /// </summary>
        private bool IsLastSubscriber
        {
            get
            {
                if (m_localEvents.Count != 1)
                    return false;
                
                int     id = -1;
                MultiDispatchDelegate   subscribers = (MultiDispatchDelegate)m_localEvents[id];
                
                if (subscribers.HandlerCountGreaterThan(1) == true)
                    return false;
                
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription, true);
                
                return true;
            }
        }

        /// <summary>
        /// Thrown by the EventSender getter once the sender reference is null, which happens after
        /// a socket or remoting failure or after Dispose. Most public methods catch and log it.
        /// </summary>
        [Serializable]
        public class EventSenderNotAvailableException: ApplicationException
        {
            public EventSenderNotAvailableException()
            {
            }

            public EventSenderNotAvailableException(string message): base(message)
            {
            }

            public EventSenderNotAvailableException(string message, Exception innerException): base(message, innerException)
            {
            }

            public EventSenderNotAvailableException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, context)
            {
            }
        }

        /// <summary>
        /// Maps each event id to the MultiDispatchDelegate holding the local handlers for that id.
        /// </summary>
        private Hashtable             m_localEvents = new Hashtable();
        [NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
        /// <summary>
        /// Process-wide map from each sender to its single receiver. Keys are hashed with
        /// RemoteHashCodeProvider and compared with their own Equals, because the comparer is null.
        /// </summary>
        private        static  Hashtable m_receivers = new Hashtable(new RemoteHashCodeProvider(), (IComparer)null);
        /// <summary>
        /// Set by OnSessionEnding and only ever set to true here. Once it is true, RemoveTarget and
        /// the parameterless Disconnect return without contacting any sender.
        /// </summary>
        private static  bool    m_sessionEnding = false; 
        private         IEventSender    m_eventSender;
        private         string          m_eventSenderDescription;

        /// <summary>
        /// Hooks process exit and domain unload to tear down every receiver. Hooks the Windows
        /// session events to stop remote removal calls and to empty the registry.
        /// </summary>
        static EventReceiver()
        {
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnDomainUnload);
            SystemEvents.SessionEnding += new SessionEndingEventHandler(OnSessionEnding);
            SystemEvents.SessionEnded += new SessionEndedEventHandler(OnSessionEnded);
        }

        /// <summary>
        /// Returns the receiver for the sender, creating and registering one under the registry
        /// lock so two callers cannot create two. Construction, which registers the remote disposal
        /// listener, also happens while that lock is held.
        /// </summary>
        public static EventReceiver Get(IEventSender eventSender)
        {
            lock (m_receivers.SyncRoot)
            {
                EventReceiver   receiver = (EventReceiver)m_receivers[eventSender];
                
                if (receiver == null)
                {
                    receiver = new EventReceiver(eventSender);
                    m_receivers[eventSender] = receiver;
                }
                
                return receiver;
            }
        }

        public static void Close()
        {
            Close(null, null);
        }

        public static void Close(object target)
        {
            Close(null, target);
        }

        /// <summary>
        /// Handles four cases. With no sender and no target, every receiver is disconnected. With
        /// no sender and a target, that target is stripped from every receiver. With a sender and
        /// no target, its receiver is removed and disposed. With both, the target is stripped from
        /// just that receiver. Failures are logged, never thrown.
        /// </summary>
        public static void Close(IEventSender eventSender, object target)
        {
            try
            {
                Type    targetType = null;
                
                if (Log.IsInfoEnabled == true)
                {
                    if (target != null)
                        targetType = target.GetType();
                    
                    Log.MethodEntry(eventSender, targetType);
                    Log.Info("receivers on entry: {0}", m_receivers.Count);
                }
                
                if (eventSender == null)
                {
                    //	No event sender, disconnect all
                    //
                    EventReceiver[]  receivers;
                    // Snapshots the receivers under the lock so the remote calls below run without
                    // holding it.
                    lock (m_receivers.SyncRoot)
                    {
                        if (m_receivers.Count == 0)
                            return;
                        receivers = new EventReceiver[m_receivers.Count];
                        m_receivers.Values.CopyTo(receivers, 0);
                    }
                    
                    if (target == null)
                    {
                        //	No target, clear everything //
                        Clear();
                        // The registry was emptied just above, so these receivers are reached only
                        // through the snapshot, and a Get made meanwhile builds a fresh receiver.
                        try
                        {
                            foreach (EventReceiver receiver in receivers)
                                receiver.Disconnect();
                        }
                        catch (SocketException e)
                        {
                            Log.Warning(e);
                        }
                    }
                    else
                    {
                        //	Just remove the specified target //
                        foreach (EventReceiver receiver in receivers)
                            receiver.RemoveTarget(target);
                    }
                }
                else
                {
                    //	Remove a given sender //
                    if (target == null)
                    {
                        EventReceiver   receiver;
                        lock (m_receivers.SyncRoot)
                        {
                            receiver = (EventReceiver)m_receivers[eventSender];
                            if (receiver == null)
                                return;
                            // Taken out of the registry before Dispose, so a concurrent Get
                            // creates a new receiver instead of returning the disposed one.
                            m_receivers.Remove(eventSender);
                        }
                        receiver.Dispose();
                    }
                    else
                    {
                        EventReceiver   receiver;
                        lock (m_receivers.SyncRoot)
                        {
                            receiver = (EventReceiver)m_receivers[eventSender];
                            if (receiver == null)
                                return;
                        }
                        // Called after the registry lock is released, so the remote calls it makes
                        // do not hold that lock.
                        receiver.RemoveTarget(target);
                    }
                }
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.Warning(e);
            }
            catch (RemotingException e)
            {
                Log.Warning(e);
            }
            catch (SocketException e)
            {
                Log.Warning(e);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                Log.Info("receivers on exit: {0}", m_receivers.Count);
                Log.MethodExit();
            }
        }

        /// <summary>
        /// Takes the sender's receiver out of the registry and returns it, or null if none is
        /// registered.
        /// </summary>
        private static EventReceiver Remove(IEventSender eventSender)
        {
            lock (m_receivers.SyncRoot)
            {
                EventReceiver   receiver = (EventReceiver)m_receivers[eventSender];
                
                if (receiver != null)
                {
                    if (Log.IsVerboseEnabled == true)
                        Log.MethodEntry(receiver.EventSenderDescription);
                    
                    m_receivers.Remove(eventSender);
                    
                    if (Log.IsVerboseEnabled == true)
                        Log.MethodExit();
                }
                
                return receiver;
            }
        }

        private static void Clear()
        {
            lock (m_receivers.SyncRoot)
            {
                m_receivers.Clear();
            }
        }
        
        private static void OnProcessExit(object sender, EventArgs args)
        {
            Close();
        }

        private static void OnDomainUnload(object sender, EventArgs args)
        {
            Close();
        }
        
        /// <summary>
        /// Only raises the flag; clean-up of the registry waits for SessionEnded.
        /// </summary>
        private static void OnSessionEnding(object sender, SessionEndingEventArgs e)
        {
            Log.LogMethodEntry();
            m_sessionEnding = true;
        }
        
        /// <summary>
        /// Calls RemoteDelegate.Lock and empties the registry without disconnecting the receivers.
        /// Errors are logged.
        /// </summary>
        private static void OnSessionEnded(object sender, SessionEndedEventArgs e)
        {
            Log.LogMethodEntry();
            try
            {
                RemoteDelegate.Lock();
                Clear();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        
        /// <summary>
        /// Registering the -1 handler makes -1 the first local id, so OnEvent is registered with
        /// the sender at once. Id -1 then stays as the disposal listener that IsLastSubscriber
        /// looks for.
        /// </summary>
        private EventReceiver(IEventSender eventSender)
        {
            m_eventSender = eventSender;
            // Captured once so logging still has a name after the sender reference is nulled.
            m_eventSenderDescription = eventSender.ToString();
            
            if (Log.IsVerboseEnabled == true)
                Log.MethodEntry(EventSenderDescription);
            
            //	Listen for dispose events //
            AddEvent(-1, new EventHandler(OnSenderDisposed));

            if (Log.IsVerboseEnabled == true)
                Log.MethodExit(EventSenderDescription);
        }


        /// <summary>
        /// A null lease means remoting never expires this object, so the sender can keep calling
        /// OnEvent for as long as the receiver exists.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //	Do not be afraid of the light //
            return null;
        }

        /// <summary>
        /// Finalization also unregisters from the sender, through Dispose(false).
        /// </summary>
        ~EventReceiver()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unregisters every id from the sender, then drops the sender so later EventSender reads
        /// throw EventSenderNotAvailableException. Does not remove the receiver from the registry.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Log.MethodEntry(EventSenderDescription, disposing);
            Disconnect();
            EventSender = null;
            Log.MethodExit();
        }

        /// <summary>
        /// Searches every id, including the -1 disposal listener.
        /// </summary>
        public bool HasEvent(EventHandler handler)
        {
            lock (SyncEvents)
            {
                foreach (int id in m_localEvents.Keys)
                {
                    MultiDispatchDelegate delegates = (MultiDispatchDelegate)m_localEvents[id];
                    
                    if (delegates.HasEvent(handler) == true)
                        return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns false when the id has no entry.
        /// </summary>
        public bool HasEvent(int id, EventHandler handler)
        {
            lock (SyncEvents)
            {
                MultiDispatchDelegate   delegates = (MultiDispatchDelegate)m_localEvents[id];
                
                if (delegates == null)
                    return false;
                
                return delegates.HasEvent(handler);
            }
        }

        /// <summary>
        /// Guarded by the instance lock. The getter is how each remote call detects a lost sender,
        /// because it throws instead of returning null.
        /// </summary>
        public IEventSender EventSender
        {
            get
            {
                lock (this)
                {
                    if (m_eventSender == null)
                        throw new EventSenderNotAvailableException("Remote event sender not available");
                    
                    return m_eventSender;
                }
            }
            set
            {
                lock (this)
                {
                    m_eventSender = value;
                }
            }
        }

        /// <summary>
        /// Id of the current process.
        /// </summary>
        public int ProcessId
        {
            get
            {
                return Process.GetCurrentProcess().Id;
            }
        }

        /// <summary>
        /// Signature of DoSubscribe, so that DoSubscribe can be run through BeginInvoke.
        /// </summary>
        private delegate void   SubscribeHandler(EventHandler handler);

        public void Subscribe(EventHandler handler)
        {
            Subscribe(handler, false);
        }

        /// <summary>
        /// In asynchronous mode, DoSubscribe runs on a thread-pool thread via BeginInvoke and is
        /// completed in DoneSubscribe. Otherwise it runs on the caller's thread. Either way,
        /// failures are logged inside DoSubscribe.
        /// </summary>
        public void Subscribe(EventHandler handler, bool asynchronous)
        {
            if (asynchronous == true)
            {
                SubscribeHandler    subscribeHandler = new SubscribeHandler(DoSubscribe);
                IAsyncResult        ar = null;
                
                try
                {
                    subscribeHandler.BeginInvoke(handler, new AsyncCallback(DoneSubscribe), null);
                }
                catch
                {
                    subscribeHandler.EndInvoke(ar);
                }
            }
            else
            {
                DoSubscribe(handler);
            }
        }

        /// <summary>
        /// These overloads differ only in the MultiDispatchDelegate.Mode they build from the
        /// asynchronous flag and the control.
        /// </summary>
        public void AddEvent(int id, EventHandler handler)
        {
            AddEvent(id, handler, new MultiDispatchDelegate.Mode());
        }

        public void AddEvent(int id, EventHandler handler, bool asynchronous)
        {
            AddEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous));
        }

        public void AddEvent(int id, EventHandler handler, Control control)
        {
            AddEvent(id, handler, new MultiDispatchDelegate.Mode(control));
        }

        public void AddEvent(int id, EventHandler handler, bool asynchronous, Control control)
        {
            AddEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous, control));
        }

        /// <summary>
        /// Adds the handler locally and registers OnEvent with the sender only when it is the first
        /// handler for the id. Example: AddEvent(5, a) creates the entry and registers remotely; a
        /// later AddEvent(5, b) only appends b.
        /// </summary>
        public void AddEvent(int id, EventHandler handler, MultiDispatchDelegate.Mode mode)
        {
            if (Log.IsVerboseEnabled == true)
                Log.MethodEntryId(EventSenderDescription, FormatEvent(id));
            
            bool    add = false;
            try
            {
                
                lock (SyncEvents)
                {
                    // The table is changed under the lock, but the remote call below is made after
                    // leaving it.
                    MultiDispatchDelegate   eventHandlers = (MultiDispatchDelegate)m_localEvents[id];
                    
                    if (eventHandlers == null)
                    {
                        eventHandlers = new MultiDispatchDelegate();
                        m_localEvents[id] = eventHandlers;
                        eventHandlers.Add(handler, mode);
                        add = true;
                    }
                    else
                    {
                        eventHandlers.Add(handler, mode);
                    }
                }
                
                if (add == true)
                {
                    EventSender.AddEvent(id, new Delegates.RemoteEvent(OnEvent));
                }
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                // Undoes the entry this call created, so a later AddEvent for the id tries the
                // remote registration again.
                if (add == true)
                {
                    lock (SyncEvents)
                    {
                        m_localEvents.Remove(id);
                    }
                }
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription);
            }
            // Keeps the receiver reachable up to this point, so its finalizer, which disconnects,
            // cannot run during the remote call.
            GC.KeepAlive(this);
        }

        public void SubscribeEvent(int id, EventHandler handler)
        {
            SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode());
        }

        public void SubscribeEvent(int id, EventHandler handler, bool asynchronous)
        {
            SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous));
        }

        public void SubscribeEvent(int id, EventHandler handler, Control control)
        {
            SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(control));
        }

        public void SubscribeEvent(int id, EventHandler handler, bool asynchronous, Control control)
        {
            SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous, control));
        }

        /// <summary>
        /// Does everything AddEvent does, and also hands the sender a
        /// RemoteNotificationWithDispatch callback for the id that carries the mode's asynchronous
        /// flag and control.
        /// </summary>
        public void SubscribeEvent(int id, EventHandler handler, MultiDispatchDelegate.Mode mode)
        {
            if (Log.IsVerboseEnabled == true)
                Log.MethodEntryId(EventSenderDescription, FormatEvent(id));
            
            try
            {
                AddEvent(id, handler, mode);
                RemoteNotificationWithDispatch  remoteNotification = new RemoteNotificationWithDispatch(handler, id, mode.IsAsynchronous, mode.Control);
                // Made after AddEvent, so the local entry and the OnEvent registration exist
                // before the sender gets this callback; a failure here leaves them in place.
                EventSender.SubscribeEvent(id, new Delegates.RemoteEvent(remoteNotification.Notify));
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Removes one handler from the id. When no handlers remain, the queued ids are
        /// unregistered remotely outside the lock. Example: ids -1 (one handler) and 5 (handler h).
        /// RemoveEvent(5, h) leaves 0, so 5 is queued. The table then holds only -1 with one
        /// handler, so -1 is queued too and the table is cleared. The receiver leaves the registry,
        /// and Disconnect unregisters 5 and -1.
        /// </summary>
        public void RemoveEvent(int id, EventHandler handler)
        {
            if (Log.IsVerboseEnabled == true)
                Log.MethodEntryId(EventSenderDescription, FormatEvent(id));
            
            try
            {
                ArrayList   removeEvents = new ArrayList();
                lock (SyncEvents)
                {
                    MultiDispatchDelegate   eventHandlers = (MultiDispatchDelegate)m_localEvents[id];
                    
                    // Nothing to do for an unknown or already empty id.
                    if (eventHandlers == null || eventHandlers.IsEmpty)
                        return;
                    
                    int     remaining = eventHandlers.Remove(handler);
                    
                    if (remaining == 0)
                        removeEvents.Add(id);
                    
                    RemoveLocalEvents(removeEvents);
                }
                
                Disconnect(removeEvents);
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Strips every handler belonging to target from all ids and unregisters the ids left
        /// empty, as RemoveEvent does for a single handler. Does nothing once the session is ending
        /// or the sender is gone.
        /// </summary>
        public void RemoveTarget(object target)
        {
            if (m_sessionEnding == true)
                return;
            
            if (m_eventSender == null)
                return;

            if (Log.IsVerboseEnabled == true)
                Log.MethodEntryId(EventSenderDescription, target.GetType());

            try
            {
                ArrayList   removeEvents = new ArrayList();
                lock (SyncEvents)
                {
                    // RemoveLocalEvents, which changes the table, is called only after this
                    // enumeration completes.
                    foreach (int id in m_localEvents.Keys)
                    {
                        MultiDispatchDelegate   eventHandlers = (MultiDispatchDelegate)m_localEvents[id];
                        
                        int remaining = eventHandlers.RemoveTarget(target);
                        
                        if (remaining == 0)
                            removeEvents.Add(id);
                    }
                    
                    RemoveLocalEvents(removeEvents);
                }
                
                Disconnect(removeEvents);
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Callback registered with the sender for each id; every remote event for this receiver
        /// arrives here. Exceptions are logged and not passed back to the sender.
        /// </summary>
        public void OnEvent(int id, object sender, EventArgs args)
        {
            if (Log.IsInfoEnabled == true)
                Log.MethodEntryId(EventSenderDescription, FormatEvent(id));

            MultiDispatchDelegate   eventHandlers;
            try
            {
                if (m_localEvents == null)
                {
                    Log.Error("Local events dispatched table should not be null - event {0} not dispatched", FormatEvent(id));
                    return;
                }

                // Only the lookup is locked; the dispatch below runs without holding SyncEvents.
                lock (SyncEvents)
                {
                    eventHandlers = (MultiDispatchDelegate)m_localEvents[id];
                    
                    if (eventHandlers == null)
                        return;
                }
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
                return;
            }

            try
            {
                eventHandlers.Dispatch(sender, args);
            }
            catch (SocketException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (RemotingException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription, FormatEvent(id));
            }
        }

        /// <summary>
        /// Asks the sender for a readable name. Any failure, including a missing sender, falls back
        /// to the number, so id 7 gives "7".
        /// </summary>
        private string FormatEvent(int id)
        {
            try
            {
                return EventSender.FormatEvent(id);
            }
            catch
            {
            }
            return id.ToString();
        }
        
        /// <summary>
        /// Gives the sender a callback for the whole sender that wraps handler.
        /// RemoteNotification.Notify ignores the id it receives and calls handler on the calling
        /// thread.
        /// </summary>
        private void    DoSubscribe(EventHandler handler)
        {
            RemoteNotification  remoteNotification = new RemoteNotification(handler, -3);
            try
            {
                EventSender.Subscribe(new Delegates.RemoteEvent(remoteNotification.Notify));
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
        }

        /// <summary>
        /// Completion callback for the asynchronous Subscribe. It recovers the delegate from the
        /// AsyncResult and calls EndInvoke, which the BeginInvoke pattern requires; any exception
        /// is only logged.
        /// </summary>
        private static void    DoneSubscribe(IAsyncResult ar)
        {
            try
            {
                SubscribeHandler    del = (SubscribeHandler)((AsyncResult) ar).AsyncDelegate;
                
                if (Log.IsVerboseEnabled == true)
                    Log.MethodEntryId(Delegates.GetDescription(del));
                
                del.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Log.Warning(ex);
            }
        }

        /// <summary>
        /// Remove the list of events details stored locally
        /// If this is the last , unsubscribe from all remotely
        /// add the events to be removed on the server to the specified list
        /// </summary>
        /// <param name="removeEvents">list where remote events to be removed will be added</param>
        private void    RemoveLocalEvents(ArrayList removeEvents)
        {
            // remove the events in the list to be removed
            foreach (int id in removeEvents)
            {
                m_localEvents.Remove(id);
            }

            // if this is the last event remote subscriber, 
            // unsubcribe from all remotely 
            // and add all events to the remove events 
            if (IsLastSubscriber == true)
            {
                // Only the -1 disposal listener can remain here, so it joins the ids to unregister
                // remotely.
                foreach (int id in m_localEvents.Keys)
                    removeEvents.Add(id);
                m_localEvents.Clear();
            }
            // Callers hold SyncEvents, so Remove takes the registry lock while that lock is held.
            // EventSender throws if the sender is already gone, and callers catch that.
            if (m_localEvents.Count == 0)
                Remove(EventSender);
        }

        /// <summary>
        /// Unsubcribe events from the remote servers
        /// </summary>
        private void    Disconnect()
        {
            if (m_sessionEnding == true)
                return;
            
            // Snapshots and clears the ids under the lock, then unregisters them remotely outside
            // it.
            int[]   ids = null;
            lock (SyncEvents)
            {
                ids = new int[m_localEvents.Count];
                m_localEvents.Keys.CopyTo(ids, 0);
                m_localEvents.Clear();
            }
            Disconnect(ids);
        }

        /// <summary>
        /// Stops at the first id whose removal fails with a socket or remoting error, since that
        /// failure has already nulled the sender. Otherwise returns true, including for an empty
        /// list.
        /// </summary>
        private bool    Disconnect(ICollection ids)
        {
            foreach (int id in ids)
            {
                if (Disconnect(id) == false)
                    return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Unregisters OnEvent for one id using a fresh delegate with the same target and method
        /// that AddEvent registered. Returns false only for socket or remoting errors, which also
        /// drop the sender; other failures are logged and count as success.
        /// </summary>
        private bool    Disconnect(int id)
        {
            try
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodEntryId(EventSenderDescription, FormatEvent(id));
                
                EventSender.RemoveEvent(id, new Delegates.RemoteEvent(OnEvent));
            }
            catch (SocketException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
                return false;
            }
            catch (RemotingException e)
            {
                EventSender = null;
                Log.WarningId(EventSenderDescription, e);
                return false;
            }
            catch (EventSenderNotAvailableException e)
            {
                Log.WarningId(EventSenderDescription, e);
            }
            catch (Exception e)
            {
                Log.ErrorId(EventSenderDescription, e);
            }
            finally
            {
                if (Log.IsVerboseEnabled == true)
                    Log.MethodExitId(EventSenderDescription);
            }
            
            return true;
        }

        /// <summary>
        /// Runs when the sender raises id -1. The receiver leaves the registry and the table is
        /// cleared first, so the Disconnect inside Dispose finds no ids and makes no remote removal
        /// calls.
        /// </summary>
        private void OnSenderDisposed(object sender, EventArgs args)
        {
            Log.MethodEntryId(EventSenderDescription);
            
            //	Deregister with remoting //
            Remove(m_eventSender);
            lock (SyncEvents)
            {
                m_localEvents.Clear();
            }
            Dispose();
            
            Log.MethodExitId(EventSenderDescription);
        }
        
        /// <summary>
        /// Marshal-by-reference callback, so the sender's calls reach this process through a proxy.
        /// Notify ignores the id passed in and invokes the stored handler directly.
        /// </summary>
        [Serializable]
        private class   RemoteNotification: MarshalByRefObject
        {
            protected EventHandler  m_handler;
            protected int           m_id;

            public RemoteNotification(EventHandler handler, int id)
            {
                m_handler = handler;
                m_id = id;
            }

            public void Notify(int id, object sender, EventArgs args)
            {
                m_handler(sender, args);
            }
        }
        
        /// <summary>
        /// Adds the asynchronous flag and control, and hands invocation to SyncEventHandler with
        /// both.
        /// </summary>
        [Serializable]
        private class   RemoteNotificationWithDispatch: RemoteNotification
        {
            protected bool                  m_asynchronous;
            protected System.Windows.Forms.Control m_control;

            public RemoteNotificationWithDispatch(EventHandler handler, int id, bool asynchronous, Control control): base(handler, id)
            {
                m_asynchronous = asynchronous;
                m_control = control;
            }

            /// <summary>
            /// Hides rather than overrides the base Notify, so which one runs depends on the static
            /// type the delegate is created from.
            /// </summary>
            public new void Notify(int id, object sender, EventArgs args)
            {
                new Calbelia.Core.SyncEventHandler(m_handler).Invoke(sender, args, m_asynchronous, m_control);
            }
        }
    }
}
