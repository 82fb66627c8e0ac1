using System;

using Calbelia.Pen;

namespace Calbelia.Pen.PenSettings
{
    /// <summary>
    /// This class provides the static Main function, which is the entry-point for the PenSettings program.
    /// It will detect if PenSettings is already running and if so, it will bring that instance into the foreground.
    /// </summary>
    class Host
    {
        /// <summary>
        /// This is the "main" function of the PenSettings program. 
        /// </summary>
        /// <param name="args">The commandline arguments passed to PenSettings</param>
        [STAThread]
        static void Main(string [] args)
        {
            try
            {
                // Settings are initialized before anything else so that Configuration and logging
                // read their values from a loaded state.
                Calbelia.Pen.Settings.Initialize();                
                Calbelia.Diagnostics.AttachDebugger.Attach(Configuration.AttachDebugger, "PenSettings");
                Log.LogMethodEntry();

                // The fixed identifier names this program, so a second launch hands off to the
                // running instance instead of opening another window.
                Windows.Forms.SingletonApplication.Run("{79AEC59F-9B7E-4bf8-B80C-3A67BACEFD42}", new Windows.Forms.MainHandler(PenSettings.Main), args);
            }
            catch(Exception e)
            {
                // Log this exception to the log file.
                Log.Error(e);
            }
            finally
            {
                // This runs even when start-up throws, so every entry logged above is matched by
                // an exit.
                Log.LogMethodExit();
            }
        }

        /// <summary>
        /// Tool used for logging error and other messages.
        /// </summary>
        [NonSerialized]
        static Diagnostics.Log.Log Log = new Diagnostics.Log.Log();
    }
}
