/*
 * Process entry point for the ink download host. It initializes settings, attaches a debugger if
 * the profile asks for one, and starts the engine. It then registers the extension, runs the
 * Startup launch logic and initializes the engine. Last, it signals that the extension is ready
 * and runs a form-less message loop.
 */
using System;
using System.Windows.Forms;

using Calbelia;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Ink.Download.Server;

namespace Calbelia.Pen.Ink.Download.Host
{
    public class MainApp
    {
        [NonSerialized] private static Log Log = new Log();

        [MTAThread]
        private static void Main(string[] args)
        {
            try
            {
                Calbelia.Pen.Settings.Initialize();
                // The AttachDebugger profile setting decides whether a debugger is attached; it is
                // read here before any other work is logged.
                Calbelia.Diagnostics.AttachDebugger.Attach(Configuration.AttachDebugger, "InkDownload");
                Log.LogMethodEntry(args);

                Engine.Start();
                using (Engine engine = Engine.Instance)
                {
                    Pen.Configuration.SetCurrentUICulture();
                    Configuration.RegisterAsDeviceEngineExtension();
                    new Startup();
                    engine.Init();
                    Win32.ActiveMemoryTrimmer.Start();
                    // Signalled only after engine init, so waiters see a fully initialized
                    // extension.
                    Configuration.SignalDeviceEngineExtensionReady();
                    // With no form, this loop runs until Application.Exit is called elsewhere.
                    Application.Run();
                } // using
            }
            catch (AlreadyPublishedException) {}
            catch (Exception e)
            {
                Log.Error(e);
            }
            finally
            {
                // Signalled again here so waiters are released even when startup threw.
                Configuration.SignalDeviceEngineExtensionReady();
                Log.LogMethodExit();
            }
        }
    }
}
