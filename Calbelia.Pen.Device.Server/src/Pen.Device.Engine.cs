/*
 * Runs the pen device engine as a single published instance. Start initializes the LPLS platform
 * and creates the engine; the constructor hooks platform dock, undock, new-controller and
 * disposing events, creates the pen manager and synchronizer, and starts Init asynchronously.
 * Docking events update the pen manager first and are then re-raised as engine events carrying
 * PenArgs. Settings are read from and written to Configuration, and some are pushed to every LPLS
 * controller under the platform lock. Stop disposes the engine, either shutting LPLS down or only
 * disposing the platform instance.
 */
namespace Calbelia.Pen.Device.Server
{
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security.Principal;
using Calbelia;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Pen.Device.Phal;
using IPenManager = Calbelia.Pen.Device.IPenManager;
/// <summary>
/// PEN DEVICE ENGINE.
/// </summary>
/// <seealso cref="IPenManager">IPenManager</seealso>
/// <seealso cref="ISynchronizer">ISynchronizer</seealso>
sealed public class Engine 
   : PublishedObject
   , IEngine
{ 
   #region Static members

   /// <summary> 
   /// Gets the Engine instance
   /// </summary>
   public static Engine Instance
   {
      get { return m_engine; }
   }

   /// <summary>
   /// Start
   /// </summary>
   public static bool Start()
   {
      Log.MethodEntry();
      // The platform must be initialized before Create, because the constructor subscribes to
      // events on Platform.Instance.
      Calbelia.Pen.Lpls.Platform.Initialize();
      m_engine = 
         (Engine)Create(
            ServiceTypes.DeviceEngine,
            typeof(Engine),
            true);
      // Reports success by whether Create returned an engine.
      return (m_engine != null);
   }


   /// <summary>
   /// Stop
   /// </summary>
   [MethodImpl(MethodImplOptions.NoInlining)]
   public static void Stop(bool exitLpls)
   {
      // A second Stop, or a Stop without Start, does nothing.
      if (m_engine == null) return;
      Log.MethodEntry(exitLpls);
      // Dispose reads this flag to choose between a full LPLS shutdown and disposing only the
      // platform instance.
      m_engine.ShutDownLplsOnDispose = exitLpls;
      // The static reference is cleared, so Instance returns null afterwards.
      m_engine.Dispose(); m_engine = null;
      Log.MethodExit();
   }

   #endregion

   #region members

   bool m_exitLplsOnDispose = false;
   #endregion

   [NonSerialized]
   static private Calbelia.Diagnostics.Log.Log Log = new
      Calbelia.Diagnostics.Log.Log();

   private static Engine m_engine;
   Synchronizer m_synchronizer;
   PenManager m_penManager;
   /// <summary>
   /// Terminal session id captured when the engine is built; IsActiveSession compares it with the
   /// session that is active at call time.
   /// </summary>
   int m_ownerSession;

   #region constructor & destructor

   /// <summary>
   /// Constructor.
   /// </summary>
   public Engine(
      IServiceType serviceType)
      : base(serviceType) 
   {
      Log.MethodEntry();
      Calbelia.Pen.Lpls.Platform.Instance.NewController += new
         EventHandler(LplsOnNewController);
      Calbelia.Pen.Lpls.Platform.Instance.PenDocked += new
         EventHandler(LplsOnPenDocked);
      Calbelia.Pen.Lpls.Platform.Instance.PenUndocked += new
         EventHandler(LplsOnPenUndocked);
      Calbelia.Pen.Lpls.Platform.Instance.UnsupportedPenDocked += new
         EventHandler(LplsOnUnsupportedPenDocked);
      Calbelia.Pen.Lpls.Platform.Instance.UnsupportedPenUndocked += new
         EventHandler(LplsOnUnsupportedPenUndocked);
      Calbelia.Pen.Lpls.Platform.Instance.Disposing += new
         EventHandler(LplsOnPlatformDisposing);
      m_penManager = new PenManager();
      m_synchronizer = new Synchronizer();
      m_ownerSession = Calbelia.TerminalService.Session.GetActiveSessionId();
      RegisterQuerySuspend();
      // Init runs asynchronously, so the constructor returns before extensions are started and
      // before the pen manager is initialized.
      Delegates.AsyncInvoke(new Delegates.Void(Init));
      Microsoft.Win32.SystemEvents.PowerModeChanged += new 
         Microsoft.Win32.PowerModeChangedEventHandler(
            OnPowerModeChanged);
      Log.MethodExit();
   }

   void Init()
   {
      Log.MethodEntry();
      try
      {
         // Order: extension processes are started first, then LPLS auto-load is switched on, then
         // the pen manager is initialized against this engine.
         StartExtensions(); 
         Calbelia.Pen.Lpls.Platform.Instance.AutoLoad = true;
         m_penManager.Init(this);
      }
      catch (Exception e)
      {
         // Any failure is only logged, since there is no caller to receive it from the
         // asynchronous call.
         Log.Error(e);
      }
      Log.MethodExit();
   } 

   /// <see cref="Calbelia.Pen.Device.Server.Engine">Dispose</see>
   override protected void Dispose(bool disposing)
   {
      Log.MethodEntry(disposing);
      if (disposing) 
      {
         Microsoft.Win32.SystemEvents.PowerModeChanged -= new 
            Microsoft.Win32.PowerModeChangedEventHandler(
               OnPowerModeChanged);
         // With the flag set the whole LPLS platform is shut down; otherwise only the platform
         // instance is disposed.
         if (ShutDownLplsOnDispose) 
            Calbelia.Pen.Lpls.Platform.ShutDown();
         else
            Calbelia.Pen.Lpls.Platform.Instance.Dispose();
      }
      base.Dispose(disposing);
      Log.MethodExit();
   }
   bool ShutDownLplsOnDispose
   {
      get { return m_exitLplsOnDispose; }
      set { m_exitLplsOnDispose = value; }
   }            
   #endregion
   #region IEngine members

   /// <see cref="Calbelia.Runtime.Remoting.PublishedObject">DoFormatEvent</see>
   override protected string DoFormatEvent(int eventId)
   {
      return ((EngineEvent)eventId).ToString();
   }


   /// <see cref="IEngine">PenManager</see>
   public IPenManager PenManager
   {
      get { return m_penManager; }
   }


   /// <see cref="IEngine">Synchronizer</see>
   public ISynchronizer Synchronizer
   { 
      get { return m_synchronizer; }
   }

   /// <see cref="IEngine">LocalServiceEnabled</see>
   public bool LocalServiceEnabled
   { 
      get { return Configuration.LocalServiceEnabled; }
   }

   /// <see cref="IEngine">NetworkServiceEnabled</see>
   public bool NetworkServiceEnabled
   { 
      get { return Configuration.NetworkServiceEnabled; }
   }

   /// <see cref="IEngine">GetTransactionLogTitle</see>
   public string GetTransactionLogTitle(
      CultureInfo culture)
   { 
      return Resources.GetTransactionLogTitle(culture);
   }

   /// <see cref="IEngine">TransferMode</see>
   public TransferMode TransferMode
   { 
      get { return Configuration.TransferMode; }
      set 
      { 
         // The event is raised only on a real change, so setting the same mode again is silent.
         if (TransferMode != value)
         { 
            Configuration.TransferMode = value;
            // Subscribers receive the new value in TransferModeChangeArgs.
            BeginRaiseEvent(
               (int)EngineEvent.TransferModeChanged,
               this,
               new TransferModeChangeArgs(value));
         }
      }
   }

   /// <see cref="IEngine">SynchronizeWhen</see>
   public SynchronizeWhen SynchronizeWhen
   { 
      get { return Configuration.SynchronizeWhen; }
      set 
      { 
         // Same change-only rule as TransferMode.
         if (SynchronizeWhen != value)
         { 
            Configuration.SynchronizeWhen = value;
            BeginRaiseEvent(
               (int)EngineEvent.SynchronizeWhenChanged,
               this,
               new SynchronizeWhenChangeArgs(value));
         }
      }
   }

   /// <see cref="IEngine">DenySuspendBatteryLevel</see>
   public int DenySuspendBatteryLevel
   {
      // Stored straight to Configuration, with no event and no range check here.
      set { Configuration.DenySuspendBatteryLevel = value; }
      get { return Configuration.DenySuspendBatteryLevel; }
   }


   /// <see cref="IEngine">IsActiveSession</see>
   public bool IsActiveSession()
   {
      // True only when the session active now is the one that was active when the engine was
      // constructed.
      return (m_ownerSession == Calbelia.TerminalService.Session.GetActiveSessionId());
   }


   /// <see cref="IEngine">Exit</see>
   public void Exit()
   { 
      Log.MethodEntry();
      Calbelia.Diagnostics.ProcessServices.PostQuitMessage(-1, true);
      Log.MethodExit();
   }


   /// <see cref="IEngine">EnablePgcWatching</see>
   public void EnablePgcWatching(
      bool enable,
      string folder,
      bool deleteAfterImport)
   { 
      // Only the configuration is updated; no event is raised and no watcher is started here.
      Configuration.PgcWatching = enable;
      Configuration.PgcFolder = folder;
      Configuration.DeletePgcFileAfterImport = deleteAfterImport;
   }

   /// <see cref="IEngine">PgcSupport</see>
   public bool HasPgcSupport
   { 
      get 
      { 
         return (Configuration.HasPgcSupport);
      }
   }

   /// <see cref="IEngine">DeletePgcFileAfterImport</see>
   public bool DeletePgcFileAfterImport
   { 
      get 
      { 
         return (Configuration.DeletePgcFileAfterImport);
      }
   }

   /// <see cref="IEngine">PgcWatching</see>
   public bool PgcWatching
   { 
      get 
      { 
         return (Configuration.PgcWatching);
      }
   }

   /// <see cref="IEngine">PgcFolder</see>
   public string PgcFolder
   { 
      get 
      {
         return (Configuration.PgcFolder);
      }
   }


   /// <see cref="IEngine">EnableEplsRedirection</see>
   public bool EnableEplsRedirection
   { 
      get 
      { 
         return (Configuration.EnableEplsRedirection);
      }
      set 
      { 
         // The value is saved, then applied to every controller known now; LplsOnNewController
         // applies it to controllers that arrive later.
         Configuration.EnableEplsRedirection = value;
         Calbelia.Pen.Lpls.Platform platform = Calbelia.Pen.Lpls.Platform.Instance;
         lock (platform.SyncRoot)
         {
            foreach (IController controller in platform)
            { 
               controller.PenManager.EnableRedirection = value;
            }
         }
      }
   }


   /// <see cref="IEngine">UseEpls1xActivation</see>
   public bool UseEpls1xActivation
   { 
      set 
      { 
         // Not stored in Configuration, so only controllers present at this moment are changed;
         // LplsOnNewController does not set it.
         Calbelia.Pen.Lpls.Platform platform = Calbelia.Pen.Lpls.Platform.Instance;
         lock (platform.SyncRoot)
         {
            foreach (IController controller in platform)
            { 
               controller.PenManager.UseEpls1xActivation = value;
            }
         }
      }
   }

   /// <see cref="IEngine">EplsHost</see>
   public string EplsHost
   { 
      get 
      { 
         return (Configuration.EplsHost);
      }
      set 
      { 
         // Saved and pushed to current controllers like EnableEplsRedirection.
         Configuration.EplsHost = value;
         Calbelia.Pen.Lpls.Platform platform = Calbelia.Pen.Lpls.Platform.Instance;
         lock (platform.SyncRoot)
         {
            foreach (IController controller in platform)
            { 
               controller.PenManager.EplsHost = value;
            }
         }
      }
   }
   #endregion

   #region LPLS notifications
   public void LplsNotifyDataApplication(
      string penId, 
      string category, 
      object addresses, 
      int syncID)
   {
      // The pen id selects the synchronization that receives the LPLS data-application notice.
      m_synchronizer.GetSynchronization(penId).LplsOnNotifyDataApplication(category, addresses, syncID);
   }

   /// <summary>
   /// Forwarded to the synchronizer's current synchronization, which must be a Synchronization.
   /// </summary>
   public void LplsNotifyDataReceiver(
      string category,
      object data) 
   {
      (m_synchronizer.Current as Synchronization).LplsOnNotifyDataReceiver(category, data);
   }

   #endregion

   #region Start/Stop members
   private static void StartExtensions() 
   {
      // Extensions are started one at a time in configuration order.
      Calbelia.Pen.Device.Configuration.Extension[] extensions = Calbelia.Pen.Device.Configuration.Extensions;
      foreach (Calbelia.Pen.Device.Configuration.Extension extension in extensions)
      {
         try 
         {
            ProcessStartInfo processStartInfo = new ProcessStartInfo(extension.CodeBase);
            processStartInfo.UseShellExecute = true;
            Process.Start(extension.CodeBase);
            // Waits for each extension to be ready before the next one is started; a failure is
            // logged and the loop goes on to the next extension.
            extension.WaitReady();
         }
         catch (Exception e)
         {
            Log.Error(e);
         }
      }
   }
   #endregion
   #region events forwarder members

   /// <see cref=" Engine"></see>
   private PenArgs PenHeaderToPenArgs(EventArgs args)
   { 
      PenHeader header = (args as PenHeaderArgs).PenHeader;
      // The header Id must be a string; the pen is looked up in the pen manager by that id.
      return (new PenArgs(header, m_penManager.GetPen((string)header.Id)));
   } 
   #endregion

   private void RegisterQuerySuspend()
   { 
   }

   private void OnPowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
   { 
      // Only logs the power mode change.
      Log.LogMethodEntry(e.Mode);
   }    

   #region LPLS Event forwarders
   void LplsOnPenDocked(object sender, EventArgs args)
   { 
      // The pen manager handles the dock before the event is raised, so the GetPen lookup in
      // PenHeaderToPenArgs sees the state after docking.
      m_penManager.PhalOnPenDocked((args as PenHeaderArgs).PenHeader);
      BeginRaiseEvent(
         (int)EngineEvent.PenDocked,
         this,
         PenHeaderToPenArgs(args));
   }

   void LplsOnPenUndocked(object sender, EventArgs args)
   { 
      m_penManager.PhalOnPenUndocked((args as PenHeaderArgs).PenHeader);
      BeginRaiseEvent(
         (int)EngineEvent.PenUndocked,
         this,
         PenHeaderToPenArgs(args));
   }
   void LplsOnUnsupportedPenDocked(object sender, EventArgs args)
   { 
      // Unsupported pens are not passed to the pen manager; only the engine event is raised.
      BeginRaiseEvent(
         (int)EngineEvent.UnsupportedPenDocked,
         this,
         PenHeaderToPenArgs(args));
   }

   void LplsOnUnsupportedPenUndocked(object sender, EventArgs args)
   { 
      BeginRaiseEvent(
         (int)EngineEvent.UnsupportedPenUndocked, 
         this,
         PenHeaderToPenArgs(args));
   } 

   void LplsOnNewController(object sender, EventArgs args)
   {
      // A controller that appears later gets the current redirection and host settings from
      // Configuration.
      IController controller = (args as ControllerArgs).Controller;
      Log.LogMethodEntry(controller);
      Calbelia.Pen.Lpls.DockingEngine.IPenManager penManager = controller.PenManager;
      penManager.EnableRedirection = EnableEplsRedirection;
      penManager.EplsHost = EplsHost;
   }

   void LplsOnPlatformDisposing(object sender, EventArgs args)
   {
      // When the LPLS platform goes away, the pen manager and the synchronizer are disposed with
      // it.
      m_penManager.Dispose();
      m_synchronizer.Dispose();
   }
   #endregion
} // class Engine
}
