/*
 * Shows tray balloons for pens by turning device-engine events into PenBalloon items on an
 * ActivationQueue, displayed through the tray NotifyIcon and the host control. The constructor
 * asks DeviceEngine for the engine. The callback then subscribes step by step: engine, then
 * synchronizer and pen manager, then each new synchronization and each new pen. Pen events start,
 * refresh or cancel that pen's balloon. Synchronization events cancel all balloons, refresh one,
 * or drop the subscription. A one-shot timer forwards each tick to whichever balloon is current,
 * and reads of the queue's current item happen under its SyncRoot.
 */
using System;
using Calbelia.Threading;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;
using Calbelia.UI;

namespace Calbelia.Pen.TrayIcon
{
    public class PenBalloons : IDisposable
    {
        /// <summary>
        /// The timer is created with Infinite due time and period, so it stays disarmed until
        /// StartTimer is called.
        /// </summary>
        public PenBalloons( System.Windows.Forms.Control control, NotifyIcon notifyIcon )
        {
            m_control = control;
            m_notifyIcon = notifyIcon;

            DeviceEngine.Get( new System.EventHandler(OnDeviceEngine) );

            m_timer = new System.Threading.Timer( new System.Threading.TimerCallback(OnTimer), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite );
        }


        /// <summary>
        /// Runs only when Dispose was not called, and still closes this object's event receiver
        /// registrations.
        /// </summary>
        ~PenBalloons()
        {
            EventReceiver.Close(this);
        }


        /// <summary>
        /// Closes the registrations before disposing the timer, then suppresses finalization so the
        /// finalizer does not close them again.
        /// </summary>
        public void Dispose()
        {
            EventReceiver.Close(this);
            m_timer.Dispose();
            System.GC.SuppressFinalize(this);
        }


        public NotifyIcon NotifyIcon
        {
            get{ return m_notifyIcon; }
        }


        public int WaitingItems
        {
            get{ return m_queue.WaitingItems; }
        }


        public System.Windows.Forms.Control Control
        {
            get{ return m_control; }
        }


        public void StartNext( IActivationItem item )
        {
            m_queue.StartNext(item);
        }


        /// <summary>
        /// The queue is keyed by the pen's Id string, which is why Start and Refresh also look
        /// items up by Id.
        /// </summary>
        public void Cancel( IPen pen )
        {
            m_queue.Cancel( pen.Id, null );
        }


        public void CancelAll()
        {
            m_queue.CancelAll();
        }


        /// <summary>
        /// The queue is locked first and only then is the current item cancelled.
        /// </summary>
        public void Lock()
        {
            m_queue.Lock();
            m_queue.CancelCurrent();
        }


        public void Unlock()
        {
            m_queue.BeginUnlock();
        }


        /// <summary>
        /// The period is Infinite, so this fires once: StartTimer(5000) calls OnTimer once, about
        /// five seconds later. Calling it again before it fires reschedules that single tick.
        /// </summary>
        public void StartTimer( int duration )
        {
            m_timer.Change( duration, System.Threading.Timeout.Infinite );
        }


        public void StopTimer()
        {
            m_timer.Change( System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite );
        }


        #region Internals
        /// <summary>
        /// The sender is the engine. Both of its parts get their own receiver subscription, and
        /// each callback then registers for that part's events.
        /// </summary>
        private void OnDeviceEngine( object sender, System.EventArgs args )
        {
            IEngine engine = (IEngine)sender;

            EventReceiver.Get((IEventSender)engine.Synchronizer).Subscribe( new System.EventHandler(OnSynchronizerSubscribe) );
            EventReceiver.Get((IEventSender)engine.Manager).Subscribe( new System.EventHandler(OnPenManagerSubscribe) );
        }


        private void OnPenManagerSubscribe( object sender, System.EventArgs args )
        {
            IPenManager manager = (IPenManager)sender;
            EventReceiver receiver = EventReceiver.Get((IEventSender)manager);

            // OnNewPen is registered for event 10 on the manager, so every new pen is wired
            // individually.
            receiver.SubscribeEvent( 10, new System.EventHandler(OnNewPen) );
        }


        private void OnNewPen( object sender, System.EventArgs args )
        {
            IPen pen = ((NewPenArgs)args).Pen;
            EventReceiver.Get((IEventSender)pen).Subscribe( new System.EventHandler(OnPenSubscribe) );
        }


        private void OnPenSubscribe( object sender, System.EventArgs args )
        {
            IPen pen = (IPen)sender;
            EventReceiver receiver = EventReceiver.Get((IEventSender)pen);

            // Three events route to StartPen and two to RefreshPen, all registered with m_control.
            // Event 49 is registered with AddEvent instead of SubscribeEvent and cancels the pen's
            // balloon.
            receiver.SubscribeEvent( 30, new System.EventHandler(StartPen), true, m_control );
            receiver.SubscribeEvent( 32, new System.EventHandler(StartPen), true, m_control );
            receiver.SubscribeEvent( 33, new System.EventHandler(StartPen), true, m_control );
            receiver.SubscribeEvent( 43, new System.EventHandler(RefreshPen), true, m_control );
            receiver.SubscribeEvent( 42, new System.EventHandler(RefreshPen), true, m_control );
            receiver.AddEvent( 49, new System.EventHandler(CancelPen), true, m_control );
        }


        private void StartPen( object sender, System.EventArgs args )
        {
            Start( (IPen)sender );
        }


        private void RefreshPen( object sender, System.EventArgs args )
        {
            Refresh( (IPen)sender );
        }


        private void CancelPen( object sender, System.EventArgs args )
        {
            Cancel( (IPen)sender );
        }


        private void OnSynchronizerSubscribe( object sender, System.EventArgs args )
        {
            ISynchronizer synchronizer = (ISynchronizer)sender;
            EventReceiver receiver = EventReceiver.Get((IEventSender)synchronizer);

            receiver.SubscribeEvent( 20, new System.EventHandler(OnNewSynchronization) );
        }


        private void OnNewSynchronization( object sender, System.EventArgs args )
        {
            ISynchronization synchronization = ((NewSynchronizationArgs)args).Synchronization;
            // Each synchronization gets its own subscription. That subscription is closed again in
            // OnSynchCompleted.
            EventReceiver.Get((IEventSender)synchronization).Subscribe( new System.EventHandler(OnSynchSubscribe) );
        }


        private void OnSynchSubscribe( object sender, System.EventArgs args )
        {
            ISynchronization synchronization = (ISynchronization)sender;
            EventReceiver receiver = EventReceiver.Get((IEventSender)synchronization);

            receiver.AddEvent( 52, new System.EventHandler(OnSynchNotify), true, m_control );
            receiver.AddEvent( 63, new System.EventHandler(OnSynchNotify), true, m_control );
            receiver.AddEvent( 65, new System.EventHandler(OnSynchDownloadDone), true, m_control );
            // Unlike the other three, this registration passes no control argument.
            receiver.AddEvent( 67, new System.EventHandler(OnSynchCompleted) );
        }


        private void OnSynchNotify( object sender, System.EventArgs args )
        {
            ISynchronization synchronization = (ISynchronization)sender;

            // A non-verbose synchronization clears every queued balloon, not just the one for its
            // pen.
            if( !(synchronization.IsVerbose()) )
            {
                CancelAll();
            }
        }


        private void OnSynchDownloadDone( object sender, System.EventArgs args )
        {
            ISynchronization synchronization = (ISynchronization)sender;
            Refresh( synchronization.Pen );
        }


        private void OnSynchCompleted( object sender, System.EventArgs args )
        {
            ISynchronization synchronization = (ISynchronization)sender;
            // Closes only this object's registrations on the finished synchronization, ending the
            // chain started in OnNewSynchronization.
            EventReceiver.Close( (IEventSender)synchronization, this );
        }


        // refresh current balloon
        private void Refresh( IPen pen )
        {
            string id = pen.Id;

            lock( m_queue.SyncRoot )
            {
                if( null == m_queue.GetItem(id) )
                {
                    return;
                }

                PenBalloon balloon = (PenBalloon)m_queue.Current;

                if( (null != balloon) && (balloon.Pen.Id == id) )
                {
                    balloon.Refresh();
                }
            }
        }


        // start or refresh en balloon
        private void Start( IPen pen )
        {
            string id = pen.Id;

            lock( m_queue.SyncRoot )
            {
                PenBalloon currentBalloon = (PenBalloon)m_queue.Current;

                if( null != m_queue.GetItem(id) )
                {
                    if( (null != currentBalloon) && (currentBalloon.Pen.Id == id) )
                    {
                        currentBalloon.Refresh();
                    }

                    return;
                }

                if( null != currentBalloon )
                {
                    currentBalloon.HurryUp();
                }

                // The queue is locked before the new balloon is started and unlocked only after
                // SyncRoot is released.
                m_queue.Lock();
                m_queue.Start( new PenBalloon(this, pen) );
            }

            m_queue.Unlock();
        }


        /// <summary>
        /// Called on a thread-pool thread by System.Threading.Timer. Current is read under
        /// SyncRoot, but balloon.OnTimer runs outside the lock.
        /// </summary>
        private void OnTimer( object state )
        {
            PenBalloon balloon;

            lock( m_queue.SyncRoot )
            {
                balloon = (PenBalloon)m_queue.Current;
            }

            if( null != balloon )
            {
                balloon.OnTimer();
            }
        }
        #endregion

        #region Datas

        private System.Threading.Timer m_timer;
        private Calbelia.UI.NotifyIcon m_notifyIcon;
        private System.Windows.Forms.Control m_control;
        /// <summary>
        /// Initialized with the field, so the queue exists before the constructor body subscribes
        /// to any events.
        /// </summary>
        private ActivationQueue m_queue = new ActivationQueue();

        #endregion // datas
    }
}
