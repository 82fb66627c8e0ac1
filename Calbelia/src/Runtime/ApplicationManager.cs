/*
 * Controls an external application identified by its executable path: starts it, finds running
 * instances by file name without extension, attaches to one, minimizes or restores its main window
 * and shuts it down. The attached Process in m_process is shared state guarded by lock(this).
 * SetProcess is where it is swapped together with the Exited subscription, so an exit travels
 * OnProcessExited, RaiseExited, which clears the proxy and the process, and then the Exited event.
 * Launch and Restart set m_launchedByUs, which lets Dispose and ExitConditionally shut down only
 * applications this instance started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Calbelia.Diagnostics.Log;
using Calbelia.IO;
using Calbelia.Win32;

namespace Calbelia.Runtime
{
    public class ApplicationManager : Disposable
    {
        [NonSerialized]
        static Log Log = new Log();

        #region Static Constants

        const int CurrentSessionOnly = 0;
        /// <summary>
        /// Milliseconds Exit waits for a graceful close and again after a kill, so one Exit can
        /// block about 20 seconds.
        /// </summary>
        const int ShutdownDelay      = 10000;
        /// <summary>
        /// Polling interval in milliseconds for finding a process or a main window.
        /// </summary>
        const int WaitingDelay       = 500;
        
        #endregion
        #region Events
        public event EventHandler Launching;
        public event EventHandler Launched;
        public event EventHandler Exited;
        public event EventHandler Minimized;
        public event EventHandler Restored;
        #endregion
        #region Instance Attributes

        private string[] m_auxilliaryPathes;
        private Process m_process;
        /// <summary>
        /// Set to true by Launch and Restart and never reset here.
        /// </summary>
        private bool m_launchedByUs;
        private string m_path;
        protected object m_proxy;


        #endregion

        #region Constructor/Destructors.

        /// <summary>
        /// Instances are made through Create.
        /// </summary>
        private ApplicationManager(string path, string[] auxilliaryPathes)
        {
            m_path = path;
            m_auxilliaryPathes = auxilliaryPathes;
            m_process = null;
            m_launchedByUs = false;
        }
        
        public static ApplicationManager Create(string path)
        {
            Diagnostics.DesignByContract.Require.IsNotEmpty(path);
            return new ApplicationManager(path, new string[] {});
        }    

        /// <summary>
        /// On explicit disposal only, an application started by this instance is shut down, then
        /// any remaining process handle is closed; the check is repeated inside the lock because
        /// another thread may clear m_process in between.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Log.MethodEntry(disposing);
            if(disposing)
            {
                ExitConditionally();
                if(m_process != null)
                {
                    lock(this)
                    {
                        if(m_process != null)
                        {
                            m_process.Close();
                        }
                    }
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Matches any process with the same name, whether or not it is the one attached here.
        /// </summary>
        public bool Running
        {
            get
            {
                Process[] processes = 
                    Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(m_path));

                return (0 != processes.Length);
            }
        }
        /// <summary>
        /// Throws ApplicationNotAvailableException while no process is attached.
        /// </summary>
        public int ProcessId
        {
            get
            {
                lock(this)
                {
                    if(m_process == null)
                        throw new ApplicationNotAvailableException();
                
                    return m_process.Id;              
                }
            }
        }

        public bool Installed
        {
            get { return File.Exists(m_path); }
        }

        public string Path
        {
            get { return m_path; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(PathServices.MakeNiceDirectoryName(m_path)); }
        }

        /// <summary>
        /// The window handle is read under the lock so the process cannot be detached between the
        /// null check and the query.
        /// </summary>
        public bool IsMinimized
        {
            get
            {
                NativeWindowHandle window = null;
                bool              result;
                lock(this)
                {
                    if(m_process == null)
                        throw new ApplicationNotAvailableException();
                    
                    window = new NativeWindowHandle(m_process.MainWindowHandle);
                    result = window.IsMinimized;
                }
                return result;
            }
        }

        public bool Visible
        {
            get
            {
                NativeWindowHandle window = null;
                bool              result;
                lock(this)
                {
                    if(m_process == null)
                        throw new ApplicationNotAvailableException();
                    
                    window = new NativeWindowHandle(m_process.MainWindowHandle);
                    result = window.Visible;
                }
                return result;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns false only when this instance did not launch the application; it returns true
        /// even when the process could not be found, because that exception is swallowed.
        /// Exit(false) keeps a newly found process from being attached.
        /// </summary>
        public bool ExitConditionally() 
        {
            Log.MethodEntry();
            try
            { 
                if(false == m_launchedByUs)
                    return false;
                                                      
                Exit(false);           
            }
            catch(ApplicationNotAvailableException) {}
            
            return true;
        }


        public void Exit() 
        {
            Exit(true);
        }
        /// <summary>
        /// An attached process is taken and detached before shutdown. Otherwise the first process
        /// with the same name is found, and attached first when attach is true. Shutdown asks the
        /// main window to close, waits ShutdownDelay, then kills and waits again. COM errors and a
        /// missing process are swallowed, so nothing is reported when nothing ran.
        /// </summary>
        public void Exit(bool attach) 
        {
            Log.MethodEntry();

            Process proc;

            lock(this)
            {
                try
                {
                    if(m_process == null)
                    {   
                        if(attach)
                            proc = SetProcess(this.FindOnce());
                        else
                            proc = FindOnce();
                    }
                    else
                    {
                        proc = m_process;
                        m_process = null;
                    }
                    proc.CloseMainWindow();
                    if(!proc.WaitForExit(ApplicationManager.ShutdownDelay))
                    {
                        proc.Kill();
                        proc.WaitForExit(ApplicationManager.ShutdownDelay);
                    }
                }
                catch(COMException) {}
                catch(ApplicationNotAvailableException) {}

                // Each auxiliary path is shut down through its own manager, without attaching.
                foreach(string path in m_auxilliaryPathes)
                {
                    Log.Info("About to kill {0}", path);
                    ApplicationManager app = ApplicationManager.Create(path);
                    app.Exit(false);
                }
            }
        }
        
        /// <summary>
        /// Polls the main window handle under the lock every WaitingDelay until it is non-null or
        /// timeout is reached, sleeping at least once. Example: timeout 1200 sleeps at 500, 1000
        /// and 1500 ms, so up to 1.5 s; timeout 0 still sleeps 500 ms. If no window appears,
        /// nothing is minimized and Minimized is not raised.
        /// </summary>
        public void Minimize(int timeout)
        {
            int timeElapsed;
            NativeWindowHandle window = NativeWindowHandle.NullWindow;

            lock(this)
            {
                timeElapsed = 0;
                do
                {
                    if(m_process == null)
                        throw new ApplicationNotAvailableException();
                    
                    window = new NativeWindowHandle(m_process.MainWindowHandle);
                    
                    Thread.Sleep(WaitingDelay);
                    timeElapsed += WaitingDelay;
                    
                } while(window == NativeWindowHandle.NullWindow && (timeElapsed < timeout));
            }

            if(window != NativeWindowHandle.NullWindow)
            {
                window.Minimize();
                
                RaiseMinimized();
            }
        }

        /// <summary>
        /// Same polling as Minimize; Restored is raised only when a window was found.
        /// </summary>
        public void Restore(int timeout)
        {
            int timeElapsed;
            NativeWindowHandle window = NativeWindowHandle.NullWindow;

            lock(this)
            {
                timeElapsed = 0;
                do
                {
                    if(m_process == null)
                        throw new ApplicationNotAvailableException();
                    
                    window = new NativeWindowHandle(m_process.MainWindowHandle);
                    Thread.Sleep(WaitingDelay);
                    timeElapsed += WaitingDelay;
                    
                } while(window == NativeWindowHandle.NullWindow && (timeElapsed < timeout));
            }

            if(window != NativeWindowHandle.NullWindow)
            {
                window.Restore();
                
                RaiseRestored();
            }
        }

        /// <summary>
        /// Throws ApplicationNotAvailableException at once if no process with the name runs;
        /// Attach(timeout) polls instead.
        /// </summary>
        public void Attach()
        {
            SetProcess(FindOnce());
        }

        public void Attach(int timeout)
        {
            SetProcess(Find(timeout));
        }

        /// <summary>
        /// The unlocked check returns early without taking the lock, and the locked check repeats
        /// it because the process may be cleared meanwhile; the same pattern is used by the
        /// following wait methods.
        /// </summary>
        public void WaitForExit(int timeout)
        {
            if(m_process == null)
                return;

            lock(this)
            {
                if(m_process == null)
                    return;

                m_process.WaitForExit(timeout);
            }
        }

        public void WaitForInputIdle(int timeout)
        {
            if(m_process == null)
                return;

            lock(this)
            {
                if(m_process == null)
                    return;

                m_process.WaitForInputIdle(timeout);
            }
        }

        

        public void WaitForExit()
        {
            if(m_process == null)
                return;

            lock(this)
            {
                if(m_process == null)
                    return;

                m_process.WaitForExit();
            }
        }

        /// <summary>
        /// Closes only the handle held here and forgets the process; the application itself keeps
        /// running.
        /// </summary>
        public void CancelWaitForExit()
        {
            if(m_process == null)
                return;

            lock(this)
            {
                if(m_process == null)
                    return;

                m_process.Close();
                m_process = null;
            }
        }


        /// <summary>
        /// Unsubscribing first keeps the old process's shutdown from raising Exited and clearing
        /// state while the restart is under way. Unlike Launch, Restart raises no Launching event
        /// and does not wrap a TimeoutException.
        /// </summary>
        public void Restart(int timeout)
        {
            lock(this)
            {
                if(m_process != null)
                    m_process.Exited -= new EventHandler(OnProcessExited);
                this.Exit(false);
                m_launchedByUs = true;
                SetProcess(Process.Start(m_path)).WaitForInputIdle(timeout);
            }
            RaiseLaunched();
        }
        /// <summary>
        /// Launching is raised before the lock is taken and Launched after it is released. A
        /// TimeoutException while waiting for input idle is rethrown as
        /// ApplicationNotAvailableException.
        /// </summary>
        public void Launch(int timeout)
        {
            Log.MethodEntry();

            RaiseLaunching();
            lock(this)
            {
                m_launchedByUs = true;
                try
                {
                    SetProcess(Process.Start(m_path)).WaitForInputIdle(timeout);
                }
                catch(TimeoutException timeoutFailure)
                {
                    throw new ApplicationNotAvailableException(
                        String.Format("Process {0} cannot be found", m_path), 
                        timeoutFailure);
                }
            }
            RaiseLaunched();
        }

        public void ReleaseProxy()
        {
            lock(this)
            {
                if(m_proxy != null)
                {
                    m_proxy = null;
                    // GetTotalMemory(true) forces a full garbage collection so the dropped proxy
                    // can be collected right away.
                    GC.GetTotalMemory(true);
                }            
            }
        }


        #endregion 

        #region Private Methods

        /// <summary>
        /// Checks for the process name, then sleeps WaitingDelay and repeats while elapsed time is
        /// below timeout. Example: timeout 1000 checks at 0 and 500 ms, then throws after 1000 ms;
        /// the first process in the list wins when several match.
        /// </summary>
        private Process Find(int timeout)
        {
            Log.Verbose("Waiting for {0} at most {1}", m_path, timeout);
            int timeElapsed = 0;
            do
            {
                Process[] processes = 
                    Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(m_path));

                if(0 != processes.Length)
                {
                    return processes[0];
                }
            
                Thread.Sleep(WaitingDelay);
                timeElapsed += WaitingDelay;
            }            
            while(timeElapsed < timeout);
            
            throw new ApplicationNotAvailableException("Process attachment fails in timeout :" + timeout);
        }
        private Process FindOnce()
        {
            Process[] processes = 
                Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(m_path));

            if(0 != processes.Length)
            {
                return processes[0];
            }
            throw new ApplicationNotAvailableException(
                String.Format("Process {0} cannot be found", m_path));
        }

        /// <summary>
        /// Moves the Exited subscription from the old process to the new one; EnableRaisingEvents
        /// must be true for Process to raise Exited. Passing null only detaches, and the new value
        /// is returned so calls can be chained.
        /// </summary>
        private Process SetProcess(Process process)
        {
            lock(this)
            {
                if(m_process != null)
                    m_process.Exited -= new EventHandler(OnProcessExited);

                m_process = process;

                if(m_process != null)
                {
                    m_process.EnableRaisingEvents = true;           
                    m_process.Exited += new EventHandler(OnProcessExited);
                }
                return m_process;
            }
        }
        private void RaiseLaunching()
        {
            Log.MethodEntry();

            if(Launching == null)
                return;

            Launching.Invoke(this, EventArgs.Empty);
        }
        private void RaiseLaunched()
        {
            Log.MethodEntry();

            if(Launched == null)
                return;

            Launched.Invoke(this, EventArgs.Empty);
        }
        private void RaiseMinimized()
        {
            Log.MethodEntry();

            if(Minimized == null)
                return;

            Minimized.Invoke(this, EventArgs.Empty);
        }
        private void RaiseRestored()
        {
            Log.MethodEntry();

            if(Restored == null)
                return;

            Restored.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Clears the proxy and the process under the lock, then invokes subscribers after the lock
        /// is released.
        /// </summary>
        private void RaiseExited()
        {
            lock(this)
            {
                Log.MethodEntry();
                ReleaseProxy();
                SetProcess(null);

                if(Exited == null)
                    return;
            }
            Exited.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Runs on whatever thread Process raises Exited on, not necessarily the thread that
        /// attached it.
        /// </summary>
        private void OnProcessExited(object sender, EventArgs e)
        {
            RaiseExited();
        }
        #endregion

        

    }

}
