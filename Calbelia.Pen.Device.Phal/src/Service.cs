namespace Calbelia.Pen.Device.Phal {
	using System;
	using System.ServiceProcess;
	using System.Threading;
	using System.Windows.Forms;
	using Calbelia.Diagnostics.Log;

	/// <summary>
	/// Starts, stops and polls one Windows service by name. Status queries are serialized on this
	/// object's lock. Events go through the given control's thread when one is supplied.
	/// </summary>
	public class Service {
		

		[NonSerialized]
		private static Log Log = new Log();
	


		public delegate void Handler( Service service );
		public event Handler	Starting;
		public event Handler	StartFailed;
		public event Handler	Started;
		public event Handler	Stopped;
		public event Handler	Installed;
		public event Handler	NotInstalled;
		



		public Service( string name ) : this( name, null ) {}
		

		public Service( string name, Control control ) {
			m_name = name;
			m_control = control;
		}
		

		public string Name {
			get {
				return m_name;
			}
		}
		

		public void BeginStart() {
			Log.MethodEntryId( m_name );
			// Start blocks until the service is up, so it runs on its own thread to keep the
			// caller free.
			Thread thread = new Thread( new ThreadStart( this.Start ) );
			thread.Name = String.Format( "{0} service starter", m_name );
			// If the starter is still running after the program has terminated,
			// we want the runtime to terminate the starter with all other background
			// threads, not just wait for it to terminate.
			thread.IsBackground = true;
			thread.Start();
		}
		
		
		/// <summary>
		/// Blocks until the service is started, retrying every second with no limit. StartFailed is
		/// raised only once, on the first failure. Started then follows on every path.
		/// </summary>
		public void Start(){
			Log.MethodEntryId( m_name );
			this.Raise( Starting );
			if ( !this.StartService() ) {
				this.Raise( StartFailed );
				do {
					Thread.Sleep( 1000 );
				} while ( !this.StartService() );
			}
			this.Raise( Started );
		}
		

		public void BeginInstallationMonitor() {
			Log.MethodEntryId( m_name );
			Thread monitor = new Thread( new ThreadStart( this.MonitorInstallation ) );
			monitor.Name = String.Format( "{0} service installation monitor", m_name );
			// If the monitor is still running after the program has terminated,
			// we want the runtime to terminate the monitor with all other background
			// threads, not just wait for it to terminate.
			monitor.IsBackground = true;
			monitor.Start();
		}


		/// <summary>
		/// NotInstalled is raised at most once, before polling each second. Installed is raised
		/// once the controller can read the status.
		/// </summary>
		public void MonitorInstallation() {
			Log.MethodEntryId( m_name );
			if ( !this.MonitorInstallationStatus() ) {
				this.Raise( NotInstalled );
				do {
					Thread.Sleep( 1000 );
				} while ( !this.MonitorInstallationStatus() );
			}
			this.Raise( Installed );
		}


		public void BeginStartupMonitor() {
			Log.MethodEntryId( m_name );
			Thread monitor = new Thread( new ThreadStart( this.MonitorStartup ) );
			monitor.Name = String.Format( "{0} service startup monitor", m_name );
			// If the monitor is still running after the program has terminated,
			// we want the runtime to terminate the monitor with all other background
			// threads, not just wait for it to terminate.
			monitor.IsBackground = true;
			monitor.Start();
		}


		public void MonitorStartup() {
			Log.MethodEntryId( m_name );
			// The loop does not spin freely. Each status call sleeps 100 ms while a start is
			// pending and 1 s in other states.
			do {
				// Keep calling on MonitorStartupStatus() until it returns
				// true. I.e. the service has reached state ServiceControllerStatus.Running
				// or the service has been uninstalled. 
			} while ( !this.MonitorStartupStatus() );
		}


		public void BeginShutdownMonitor() {
			Log.MethodEntryId( m_name );
			Thread monitor = new Thread( new ThreadStart( this.MonitorShutdown ) );
			monitor.Name = String.Format( "{0} service shutdown monitor", m_name );
			// If the monitor is still running after the program has terminated,
			// we want the runtime to terminate the monitor with all other background
			// threads, not just wait for it to terminate.
			monitor.IsBackground = true;
			monitor.Start();
		}


		public void MonitorShutdown() {
			Log.MethodEntryId( m_name );
			do {
				// Keep calling on MonitorShutdownStatus() until it returns
				// true. I.e. the service has reached state ServiceControllerStatus.Stopped
				// or the service has been uninstalled. 
			} while ( !this.MonitorShutdownStatus() );
		}

	
		/// <summary>
		/// Stopped is raised right after the stop request, not once the service has reached
		/// Stopped. Use BeginShutdownMonitor to learn of that.
		/// </summary>
		public void Stop() {
			Log.MethodEntryId( m_name );
			lock( this ){
				try {
					this.EnsureController();
					if ( m_controller.Status != ServiceControllerStatus.Stopped && m_controller.Status != ServiceControllerStatus.StopPending ) {
						m_controller.Stop();
						m_controller.Refresh();
						this.Raise( Stopped );
					}
				}
				catch ( InvalidOperationException ioe ) {
					Log.Warning( ioe );
					// Failure is logged and swallowed; Stopped is not raised.
					m_controller = null;
				}
			}
		}


	    //   -----------------------------------------------------------------
		//   Private
		//   -----------------------------------------------------------------
		
		
		private void EnsureController() {
			if ( null == m_controller ) {
				m_controller = new ServiceController( m_name );
			}
		}


		private bool MonitorInstallationStatus() {
			Log.MethodEntryId( m_name );
			lock( this ) {
				try {
					this.EnsureController();
					ServiceControllerStatus state = m_controller.Status;
					m_controller.Refresh();
					return true;
				}
				catch ( InvalidOperationException ioe ) {
					// The service status query may fail while the service
					// is being installed or uninstalled. Log the error
					// but proceed to monitor on regardless.
					if ( Log.IsVerboseEnabled ) {
						Log.Warning( ioe );
					}
					m_controller = null;
					return false;
				}
			}
		}


		private bool MonitorStartupStatus() {
			Log.MethodEntryId( m_name );
			bool done = false;
			Handler raise = null;
			lock( this ) {
				try {
					this.EnsureController();
					// The status is read before Refresh, so the switch acts on the status just
					// fetched. Refresh makes the next round query afresh.
					ServiceControllerStatus state = m_controller.Status;
					m_controller.Refresh();
					switch ( state ) {
						case ServiceControllerStatus.Running:
							raise = Started;
							done = true;
							break;
						case ServiceControllerStatus.StartPending:
							// Wait for a tenth of a second and then return false
							// to cause us to come back for another round.
							Thread.Sleep( 100 );
							break;
						case ServiceControllerStatus.Stopped:
						case ServiceControllerStatus.StopPending:
						default:
							Thread.Sleep( 1000 );
							break;
					}
				}
				catch ( InvalidOperationException ioe ) {
					// The service status query may fail while the service
					// is being installed or uninstalled. Log the error
					// but proceed to monitor on regardless.
					if ( Log.IsVerboseEnabled ) {
						Log.Warning( ioe );
					}
					m_controller = null;
					raise = NotInstalled;
					// Set done to cause callee to stop looping. The service has
					// been uninstalled. There is no point in going on.
					done = true;
				}
			}
			this.Raise( raise );
			// Unless done is set, we have not yet reached our goal -> return false to cause
			// callee to come back for another round.
			return done;
		}


		private bool MonitorShutdownStatus() {
			Log.MethodEntryId( m_name );
			bool done = false;
			Handler raise = null;
			lock( this ) {
				try {
					this.EnsureController();
					// The status is read before Refresh, as in MonitorStartupStatus.
					ServiceControllerStatus state = m_controller.Status;
					m_controller.Refresh();
					switch ( state ) {
						case ServiceControllerStatus.Stopped:
							raise = Stopped;
							done = true;
							break;
						case ServiceControllerStatus.StopPending:
							// Wait for a tenth of a second and then return false
							// to cause us to come back for another round.
							Thread.Sleep( 100 );
							break;
						case ServiceControllerStatus.Running:
						case ServiceControllerStatus.StartPending:
						default:
							Thread.Sleep( 1000 );
							break;
					}
				}
				catch ( InvalidOperationException ioe ) {
					// The service status query may fail while the service
					// is being installed or uninstalled. Log the error
					// but proceed to monitor on regardless.
					if ( Log.IsVerboseEnabled ) {
						Log.Warning( ioe );
					}
					// This ends polling with NotInstalled rather than Stopped.
					m_controller = null;
					raise = NotInstalled;
					// Set done to cause callee to stop looping. The service has
					// been uninstalled. There is no point in going on.
					done = true;
				}
			}
			this.Raise( raise );
			// Unless done is set, we have not yet reached our goal -> return false to cause
			// callee to come back for another round.
			return done;
		}


		/// <summary>
		/// Returns true whenever the controller answers, including when the service is already
		/// running or starting. It calls Start only from Stopped or StopPending.
		/// </summary>
		private bool StartService() {
			Log.MethodEntryId( m_name );
			lock( this ){
				try {
					this.EnsureController();
					if ( m_controller.Status == ServiceControllerStatus.Stopped || m_controller.Status == ServiceControllerStatus.StopPending ) {
						m_controller.Start();
						m_controller.Refresh();
					}
					return true;
				}
				catch ( InvalidOperationException ioe ) {
					// Windows Service Manager may not yet be running during boot
					// or the service may have been recently (still being) installed.
					// Log the error but proceed to start the service on regardless.
					if ( Log.IsVerboseEnabled ) {
						Log.Warning( ioe );
					}
					// Dropping the controller makes the next call build a new one, so a service
					// installed later can be found.
					m_controller = null;
					return false;
				}
			}
		}


		/// <summary>
		/// With a control, Invoke blocks the calling worker until the UI thread has run the
		/// handler. Stop raises from inside lock(this), so its handlers run while
		/// that lock is held.
		/// </summary>
		private void Raise( Handler handler ) {
			if ( null != handler ) {
				if ( null == m_control ) {
					handler( this );
				}
				else {
					// The handler and this service are passed to the control's thread.
					m_control.Invoke( handler, new object[]{ this } );
				}
			}
		}


		private ServiceController m_controller;
		private string m_name;
		private Control m_control;
	}
}
