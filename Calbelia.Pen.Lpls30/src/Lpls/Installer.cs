using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Calbelia.IO;
using C30 = Evmetix.Lpls30.DockingEngine;
using H30   = Evmetix.Lpls30.NotificationHandler;
using C42 = Evmetix.Lorretro.DockingEngine;
using H42   = Evmetix.Lorretro.NotificationHandler;
using ProcessShutDown = Calbelia.Diagnostics.ProcessShutDown;

namespace Calbelia.Pen.Lpls
{
    /// <summary>
    /// Picked up by installutil and MSI custom actions through RunInstaller; Install and Uninstall
    /// run in the setup process.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        [NonSerialized]
        private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
        public Installer()
        {
            // This call is required by the Win32 Designer.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public override void Install(IDictionary stateSaver)
        {
            // Base runs first so a failure there stops before the COM components are touched.
            base.Install (stateSaver);
            try
            {
                Log.LogMethodEntry ();
                //this loads the COM dlls for client-server access
                LoadPads();
            }
            catch (Exception ex)
            {
                Log.Error (ex);
                // Rethrown after logging so the installer rolls back instead of reporting success.
                throw;
            }
        }

      
        public override void Uninstall(IDictionary savedState)
        {
            // Base uninstall runs before the shutdown, so background servers are closed last.
            base.Uninstall (savedState);
            try
            {
                Log.LogMethodEntry ();
                //gets rid of exe instances that are running in background
                ShutDown ();
            }
            catch (Exception ex)
            {
                Log.Error (ex);
                // Rethrown so a failed uninstall is reported rather than silently finishing.
                throw;
            }
        }

        private void LoadPads()
        {
            // Only the COM exception is expected; anything else is logged and swallowed, so
            // install still succeeds.
            try
            {
                //instantiate so all dlls are loaded by com load
                try
                {
                    new Evmetix.Lpls30.PaperAPI.PaperManagerClass().GetPage ("0.0.0.0");
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    //expected for the same reason as below - just need to instantiate it
                }
                // Still runs when the 3.0 call throws the expected COM exception.
                new Evmetix.Lorretro.PaperAPI.PaperManagerClass().GetPage("0.0.0.0");

            }
            catch (System.Runtime.InteropServices.COMException)
            {
                //this is expected as it does not assume a GPID of 0.0.0.0 - just need to instantiate it
            }
            catch (Exception ex)
            {
                Log.Error (ex);
            }
        }


        private void ShutDown()
        {
            try
            {
                ProcessShutDown shutDown = new ProcessShutDown();
                // Each server is found from the path its COM class is registered under, so this
                // must run while the registration still exists.
                shutDown.Add(PathServices.GetComServerPath(typeof(C30.PenManagerClass)), ProcessShutDown.PostQuitMessage);
                shutDown.Add(PathServices.GetComServerPath(typeof(H30.DataHandlerClass)), ProcessShutDown.PostQuitMessage);
                shutDown.Add(PathServices.GetComServerPath(typeof(C42.PenManagerClass)), ProcessShutDown.PostQuitMessage);
                shutDown.Add(PathServices.GetComServerPath(typeof(H42.DataHandlerClass)), ProcessShutDown.PostQuitMessage);
                // Blocks until every listed process has handled the quit message, or for five
                // seconds at most, so a server that does not quit cannot hold the uninstall up.
                shutDown.ShutDown().WaitOne(5000, false);
            }
            catch(Exception ex)
            {
                // Logged and swallowed so a stuck server never aborts the uninstall.
                Log.Error (ex);
            }
        }
    }
}
