/*
 * Keeps one process-wide registry of pen platform controllers, keyed by PlatformId, and creates
 * each controller the first time it is asked for, whether through the indexer, AddController or a
 * docked pen. Initialize must run before Instance, Close or ShutDown, and Close or ShutDown
 * disposes the instance and clears it. While AutoLoad is on, a device-layer Controller reports
 * docking: supported revisions raise PenDocked and make sure a controller exists, and any other
 * revision raises the Unsupported events. The table and the monitor are guarded by a lock on the
 * instance, the same object the synchronized event accessors lock. Each new controller is
 * registered with the shared ProcessShutDown before NewController fires.
 */
namespace Calbelia.Pen.Lpls {
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Threading;

	using Calbelia;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Pen.Device.Phal;

	public sealed class Platform : IDisposable, System.Collections.IEnumerable {
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
		/// <summary>
		/// Position matters: ConvertId(PlatformId) reads entry (int)id - 1, so an id with integer
		/// value 1 gives "R3" and 0 or 5 gives null.
		/// </summary>
		private static readonly String[] Platforms = { "R3", "R4", "R4.1", "R4.2" };

		private static Platform m_platform = null;
		private static ProcessShutDown m_shutDown = null;
		
		private Hashtable m_controllers = new Hashtable();
		private Controller m_phalController = null;
		private int m_disposed = 0;

		public static void Initialize() {
			m_platform = new Platform();
			m_shutDown = new ProcessShutDown();
		}

		public static Platform Instance {
			get {
				return m_platform;
			}
		}

		/// <summary>
		/// m_platform is used without a null check, so Initialize must have run and no earlier
		/// Close or ShutDown may have cleared it.
		/// </summary>
		public static void Close() {
			Log.MethodEntry();
			m_platform.Dispose();
			m_platform = null;
			Log.MethodExit();
		}

		public static void ShutDown() {
			Log.MethodEntry();
			m_platform.Dispose();
			m_platform = null;
			// Unlike Close, this also starts the process shutdown and waits at most 5000 ms on the
			// returned handle, going on whether or not it was signalled.
			m_shutDown.ShutDown(0).WaitOne(5000, false);
			Log.MethodExit();
		}
        
		public event EventHandler NewController {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_newControllerHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_newControllerHandler -= value; }
		}
		private EventHandler m_newControllerHandler;

		public event EventHandler PenDocked {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_penDockedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_penDockedHandler -= value; }
		}
		private EventHandler m_penDockedHandler;

		public event EventHandler PenUndocked {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_penUndockedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_penUndockedHandler -= value; }
		}
		private EventHandler m_penUndockedHandler;

		public event EventHandler UnsupportedPenDocked {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_unsupportedPenDockedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_unsupportedPenDockedHandler -= value; }
		}
		private EventHandler m_unsupportedPenDockedHandler;

		public event EventHandler UnsupportedPenUndocked {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_unsupportedPenUndockedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_unsupportedPenUndockedHandler -= value; }
		}
		private EventHandler m_unsupportedPenUndockedHandler;

		public event EventHandler Disposing {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_disposingHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_disposingHandler -= value; }
		}
		private EventHandler m_disposingHandler;

		public event EventHandler Disposed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_disposedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_disposedHandler -= value; }
		}
		private EventHandler m_disposedHandler;

		public object SyncRoot {
	  		get {
                return this;
            }
		}

		~Platform() {
			Dispose(false);
		}

		public void Dispose() {
			// Only the first caller swaps 0 to 1 and tears down, so repeated or concurrent Dispose
			// calls do nothing.
			if(Interlocked.CompareExchange(ref m_disposed, 1, 0) == 1) {
				return;
			}
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Called with false from the finalizer, this does nothing, since the handlers and
		/// controllers are managed objects.
		/// </summary>
		private void Dispose(bool disposing) {
			if(disposing) {
				// Disposing fires before any controller is torn down, and Disposed fires only
				// after the table is empty.
				if(m_disposingHandler != null) {
					m_disposingHandler(this, EventArgs.Empty);
				}

				// Monitoring stops first so that no dock event can add a controller while the
				// table is being disposed and cleared.
				lock(SyncRoot)	{
					StopPhalMonitoring();
					foreach(IController controller in m_controllers.Values) {
						controller.Dispose();
					}
					m_controllers.Clear();
				}

				if(m_disposedHandler != null) {
					m_disposedHandler(this, EventArgs.Empty);
				}
				GC.GetTotalMemory(true);
			}
		}
		
		public IEnumerator GetEnumerator() {
			return m_controllers.Values.GetEnumerator();
		}
        
		/// <summary>
		/// Reading the indexer is a get-or-create, so it can throw NotSupportedException or
		/// ObjectDisposedException.
		/// </summary>
		public IController this[PlatformId id] {
			get {
				return AddController(id);
			}
		}

		public bool AutoLoad {
			get {
				return m_phalController != null;
			}
			set  {
				if(value) {
					StartPhalMonitoring();
				} else {
					StopPhalMonitoring();
				}
			}
		}

		public IController AddController(PlatformId id) {
			// The disposed check sits outside the lock, so a call that races with Dispose can
			// still pass it.
			if(m_disposed != 0) {
				throw new ObjectDisposedException(GetType().Name);
			}

			IController controller;
			IController oldController;
			lock(SyncRoot) {
				oldController = (IController)m_controllers[id];
				if(oldController != null) {
					controller = oldController;
					return controller;
				}
				// If CreateController throws, nothing is stored and the exception reaches the
				// caller.
				m_controllers[id] = controller = CreateController(id);
			}
			// Only the call that creates the controller runs this, and it runs outside the lock,
			// so NewController handlers run without holding it.
			OnNewController(controller);
			return controller;
		}

		public void Remove(PlatformId id) {
			Log.MethodEntry();
			IController controller;
			lock(SyncRoot) {
				if(m_controllers[id] == null) {
					return;
				}
				controller = (IController)m_controllers[id];
				m_controllers.Remove(id);
			}
			// The controller is taken out under the lock but disposed after the lock is released.
			controller.Dispose();
		}

		public static String ConvertId(PlatformId id) {
			int index = (int)id - 1;
			if(index < 0 || index >= Platforms.Length) {
				return null;
			}
			return Platforms[index];
		}

		public static PlatformId ConvertId(String id) {
			switch(id) {
			case "R3":
				return PlatformId.R3;
			case "R4":
				return PlatformId.R4;
			case "R4.1":
				return PlatformId.R41;
			case "R4.2":
				return PlatformId.R42;
			}
			return PlatformId.None;
		}

		/// <summary>
		/// R4 has a name and a parse case but is not listed here, so an R4 pen raises the
		/// Unsupported events and CreateController rejects it.
		/// </summary>
		private static Boolean IsPlatformSupported(PlatformId id) {
			switch(id) {
			case PlatformId.R3:
			case PlatformId.R41:
			case PlatformId.R42:
				return true;
			}
			return false;
		}
        
		private static IController CreateController(PlatformId id) {
			switch(id) {
			case PlatformId.R3:
				return new Lpls30.Controller();
			case PlatformId.R41:
			case PlatformId.R42:
				return new Lorretro.Controller();
			}
			throw new NotSupportedException();
		}

		private void StartPhalMonitoring() {
			// The check is repeated inside the lock so that two concurrent enables build only one
			// monitor.
			if(m_phalController == null) {
				lock(SyncRoot) {
					if(m_phalController == null) {
						m_phalController = new Controller();
						m_phalController.Connected += new Controller.Handler(OnPhalConnected);
						m_phalController.Disconnected += new Controller.Handler(OnPhalDisconnected);
						m_phalController.PenDocked += new PenHeader.Handler(OnPhalPenDocked);
						m_phalController.PenUndocked += new PenHeader.Handler(OnPhalPenUndocked);
						m_phalController.BeginConnect();
					}
				}
			}
		}

		private void StopPhalMonitoring() {
			Controller phalController;
			lock(SyncRoot) {
				// The monitor is swapped out under the lock, then unhooked and disposed outside
				// it; unhooking with new delegates works because delegates compare equal by target
				// and method.
				phalController = m_phalController;
				m_phalController = null;
			}
			if(phalController != null) {
				phalController.Connected -= new Controller.Handler(OnPhalConnected);
				phalController.Disconnected -= new Controller.Handler(OnPhalDisconnected);
				phalController.PenDocked -= new PenHeader.Handler(OnPhalPenDocked);
				phalController.PenUndocked -= new PenHeader.Handler(OnPhalPenUndocked);
				phalController.Dispose();
			}
		}
		
		private void Raise(EventHandler handler, PenHeader penHeader) {
			if(handler != null) {
				handler(this, new PenHeaderArgs(penHeader));
			}
		}

		private void OnNewController(IController controller) {
			Log.LogMethodEntry(controller.PlatformId);
			controller.RegisterForShutDown(m_shutDown);
			if(m_newControllerHandler != null) {
				m_newControllerHandler(this, new ControllerArgs(controller));
			}
		}

		/// <summary>
		/// A failure in Subscribe is logged and not rethrown.
		/// </summary>
		private void OnPhalConnected(Controller controller) {
			Log.LogMethodEntry();
			try {
				controller.Subscribe();
			} catch(Exception ex) {
				Log.ErrorId(controller, ex);
			}
		}

		private void OnPhalDisconnected(Controller controller) {
			Log.LogMethodEntry();
			// Each disconnect starts a new connection attempt, so monitoring keeps going until it
			// is stopped.
			controller.BeginConnect();
		}

		private void OnPhalPenDocked(PenHeader penHeader) {
			Log.LogMethodEntry(penHeader);
			try {
				// An unknown revision string becomes PlatformId.None, which is treated as
				// unsupported.
				PlatformId id = ConvertId(penHeader.GetPlatformRevision());
				if(IsPlatformSupported(id)) {
					// Handlers see PenDocked before the controller is made, and NewController
					// fires only the first time that platform docks.
					Raise(m_penDockedHandler, penHeader);
					AddController(id);
				} else {
					Raise(m_unsupportedPenDockedHandler, penHeader);
				}
			} catch(Exception ex) {
				// Errors here, including ObjectDisposedException from AddController after dispose,
				// are only logged.
				Log.ErrorId(penHeader, ex);
			}
		}

		private void OnPhalPenUndocked(PenHeader penHeader) {
			Log.LogMethodEntry(penHeader);
			try {
				// Undocking does not remove the controller; it stays in the table until Remove or
				// Dispose.
				PlatformId id = ConvertId(penHeader.GetPlatformRevision());
				if(IsPlatformSupported(id)) {
					Raise(m_penUndockedHandler, penHeader);
				} else {
					Raise(m_unsupportedPenUndockedHandler, penHeader);
				}
			} catch(Exception ex) {
				Log.ErrorId(penHeader, ex);
			}
		}
		
	}
}
