using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting.Configuration;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Static class that provides access to the software configuration engine.
	/// </summary>
	public class SoftwareConfigurationEngine
	{
		#region Fields

		/// <summary> Instance of the <see cref="Log"/> class used to generate trace logs. </summary>
		[NonSerialized]
		private static Log m_log = new Log();

		/// <summary>
		/// Allows a control to be specified from an ascendant or as an object.
		/// Using this object, the library will make all event call methods on the control thread.
		/// </summary>
		private static Control m_control = null;

		#endregion

		#region Properties

		/// <summary>
		/// Gets an instance of the engine (direct access or remote).
		/// This property will establish the connection if not already established.
		/// </summary>
		public static IEngine Instance
		{
			// Same as Create(): every read may connect to the engine, so reading this property is
			// not free.
			get { return (IEngine) Client.CreateObject(ServiceTypes.Engine); }
		}

		/// <summary>
		/// Gets or sets control used to perform a specific invocation by the communication library.
		/// The control instance will be used to embed all event method executions to be called is the UI thread.
		/// </summary>
		public static Control Control
		{
			// Must be set before the engine loads, because SoftwareConfigurationEvents reads it
			// only while subscribing.
			get { return m_control; }
			set { m_control = value; }
		}

		#endregion

		#region Unsafe Singleton

		/// <summary>
		/// Gets an instance of the engine (direct access or remote).
		/// This method will establish the connection if not already established.
		/// </summary>
		/// <returns>Method result instance.</returns>
		public static IEngine Create()
		{
			// Blocks until the connection exists; use Get() when a connection must not be opened.
			return (IEngine) Client.CreateObject(ServiceTypes.Engine);
		}

		/// <summary>
		/// Gets an instance of the engine (direct access or remote).
		/// This method will not establish the connection if not already established.
		/// </summary>
		/// <returns>An engine instance is returned if the connection is established, null otherwise.</returns>
		public static IEngine Get()
		{
			// Returns null when no connection is established yet, so callers must check the
			// result.
			return (IEngine) Client.GetObject(ServiceTypes.Engine);
		}

		#endregion

		#region Safe Singleton

		/// <summary>
		/// Gets an instance of the engine (direct access or remote).
		/// This method will establish the connection if not already established.
		/// The provided method delegate will be called as soon as the object is available.
		/// </summary>
		/// <returns>Returns a <see cref="Client.Connection"/> instance used for an asynchronous connection.</returns>
		/// <param name="onObject">Method call on successful object retrieve.</param>
		static public Client.Connection Create(EventHandler onObject)
		{
			// The callback receives the engine as sender, which is how
			// SoftwareConfigurationEvents.OnLoad obtains it.
			return Client.CreateObject(ServiceTypes.Engine, onObject);
		}

		/// <summary>
		/// Gets an instance of the engine (direct access or remote).
		/// This method will not establish the connection if not already established.
		/// The provided method delegate will be called as soon as the object is available.
		/// </summary>
		/// <returns>Returns a <see cref="Client.Connection"/> instance used for an asynchronous connection.</returns>
		/// <param name="onObject">Method call on successful object retrieve.</param>
		static public Client.Connection Get(EventHandler onObject)
		{
			// Unlike Create, this does not open a connection; onObject runs only once another
			// party has connected.
			return Client.GetObject(ServiceTypes.Engine, onObject);
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Opens the main configuration dialog box.
		/// </summary>
		/// <param name="owner">Main dialog owner.</param>
		public static void ShowConfigurationDialog(Control owner)
		{
			// Create() connects synchronously, so the dialog cannot open unless the engine is
			// reachable.
			m_log.MethodEntry();

			// Get software configuration engine.
			IEngine engine = SoftwareConfigurationEngine.Create();

			// Show dialog.
			RemoteForm dialog = new RemoteForm(owner, engine.ConfigurationForm);
			// Modal: the engine is released only after the dialog closes, so it stays alive while
			// the form is shown.
			dialog.ShowDialog();

			// Release.
			ClientSponsor.Release(engine);

			// Not reached if showing the dialog throws, and the engine is then not released here
			// either.
			m_log.MethodExit();
		}

		#endregion
	}
}
