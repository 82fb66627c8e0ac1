/*
 * Tracks one device engine at a time. Start hands DeviceEngine.Get the OnEngineArrival handler,
 * which stores the engine it receives, registers for that engine's Disposed event through
 * EventReceiver and raises EngineArrival. On disposal the reference is cleared, EngineRemoval is
 * raised and Start runs again. Stop, also reached through Dispose, closes the engine's receiver
 * and clears the reference.
 */
using System;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for DeviceEngineClient.
	/// </summary>
	public class DeviceEngineClient : IDeviceEngineClient
	{
		#region  Members
		/// <summary>
		/// Null before an engine arrives and again after Stop or the engine's Disposed event;
		/// Engine returns it unchanged.
		/// </summary>
		private IEngine m_engine = null;
		#endregion

		#region  Constructor / Destructor
		public DeviceEngineClient()
		{}

		~DeviceEngineClient()
		{
			Dispose(false);
		}
		#endregion

		#region Methods
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			// no unmananaged resources to clean
			// dispose managed resources
			if (disposing)
			{
				Stop();
			}
		}

		public void Start()
		{
			DeviceEngine.Get(new EventHandler(OnEngineArrival));
		}

		public void Stop()
		{
			EventReceiver.Close(m_engine, null);
			m_engine = null;
		}
		#endregion

		#region  Properties
		public IEngine Engine
		{
			get { return m_engine; }
		}
		#endregion

		#region  Events
		private event EventHandler Arrival;
		public event EventHandler EngineArrival
		{
			add { Arrival+=value; }
			remove { Arrival-=value; }
		}

		private event EventHandler Removal;
		public event EventHandler EngineRemoval
		{
			add { Removal+=value; }
			remove { Removal-=value; }
		}
		#endregion

		#region  Event Handlers
		private void OnEngineArrival(object sender, EventArgs args)
		{
			// The sender is taken as the engine, so a sender that is not an IEngine makes this
			// cast throw.
			m_engine = (IEngine) sender;

			// register to IEngine for IDisposable interface
			EventReceiver.Get(m_engine).AddEvent((int) EventSenderEvent.Disposed, new EventHandler(OnEngineDisposed));

			// forward arrival
			if (Arrival != null)
				Arrival(this, EventArgs.Empty);
		}

		private void OnEngineDisposed(object sender, EventArgs args)
		{
			// Cleared before Removal is raised, so removal handlers that read Engine already see
			// null.
			m_engine = null;

			// forward removal
			if (Removal != null)
				Removal(this, EventArgs.Empty);

			// restart
			Start();
		}
		#endregion
	}
}
