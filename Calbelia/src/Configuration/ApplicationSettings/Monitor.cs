/*
 * Relays settings-changed notifications from a settings engine to static subscribers. The first
 * subscription asks SettingsEngine.Get for an engine. Its callback then registers two handlers on
 * that engine's EventReceiver. One forwards each change to SettingsChanged, and the other requests
 * an engine again when the current one is disposed, so notifications resume on the replacement.
 */
using System;
using System.Threading;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Configuration.ApplicationSettings
{
    public class Monitor
    {
        #region Public Events

        public static event EventHandler SettingsChanged
        {
            add
            {
                // Start runs before the handler is stored. The CompareExchange in Start lets only
                // the first call in the process request an engine, and m_started is never reset.
                Start();
                m_settingsChanged += value;
            }
            remove
            {
                m_settingsChanged -= value;
            }
        }

        #endregion Public Events

        #region Private Methods

        private static void Start()
        {
            if (Interlocked.CompareExchange(ref m_started, 1, 0) == 0)
            {
                SettingsEngine.Get(new EventHandler(OnEngine));
            }
        }

        private static void OnEngine(object sender, EventArgs args)
        {
            IEngine engine = (IEngine)sender;
            EventReceiver receiver = EventReceiver.Get(engine);
            receiver.AddEvent((int)Calbelia.Runtime.Remoting.Event.Settings, new EventHandler(OnSettingChanged));
            receiver.AddEvent((int)EventDisposed.Settings, new EventHandler(OnEngineDisposed));
        }

        private static void OnSettingChanged(object sender, EventArgs args)
        {
            // Copies the delegate to a local so that a handler removed between the null check and
            // the call cannot cause a null invocation.
            EventHandler handler = m_settingsChanged;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        private static void OnEngineDisposed(object sender, EventArgs args)
        {
            // Starts the same engine request as Start, so the two handlers are attached to the
            // next engine.
            SettingsEngine.Get(new EventHandler(OnEngine));
        }

        #endregion Private Methods

        #region Private Fields

        private static EventHandler m_settingsChanged;
        private static int m_started;

        #endregion Private Fields
    }
}
