/*
 * Hosts the engine behind a COM-visible application object whose InitInstance and ExitInstance
 * bracket its lifetime. A static constructor sets up the shared log and echoes Debug output to the
 * console. InitInstance initializes settings, optionally attaches a debugger and starts memory
 * trimming before it starts the engine, and ExitInstance stops the engine; both log entry and exit
 * and turn exceptions into log entries.
 */
namespace Calbelia.Pen.LplsHost4.Directors
{
    using Device.Server;
    using Diagnostics;
    using Diagnostics.Log;
    using System.Runtime.InteropServices;
    using System;
    using System.Diagnostics;
    using Win32;

    [Guid("FA32CD66-23C5-40D3-8DE0-B6B075DF886F")]
    public class Application : IApplication
    {
        [NonSerialized]
        private static Log Log;

        static Application()
        {
            Log = new Log();
            Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
            Debug.AutoFlush = true;
        }

        public void ExitInstance(bool exitLpls)
        {
            try
            {
                Log.LogMethodEntry(new object[] { exitLpls });
                Engine.Stop(exitLpls);
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed, so callers never see a failure from
                // ExitInstance.
                Log.Error(exception);
            }
            finally
            {
                Log.LogMethodExit();
            }
        }

        public bool InitInstance()
        {
            try
            {
                Settings.Initialize();
                AttachDebugger.Attach(Configuration.AttachDebugger, "Pen.LplsHost");
                Log.LogMethodEntry(new object[0]);
                ActiveMemoryTrimmer.Start();
                return Engine.Start();
            }
            catch (Exception exception)
            {
                // Any failure is logged, and control falls through to return false.
                Log.Error(exception);
            }
            finally
            {
                Log.MethodExit();
            }
            return false;
        }
    }

    [Guid("9A9BE7D1-9D6D-44E4-9E0E-A679178080CC")]
    public interface IApplication
    {
        void ExitInstance(bool exitLpls);
        bool InitInstance();
    }
}
