/*
 * Tracks the audio endpoints of one DataFlow as MMDevice wrappers in a dictionary keyed by
 * endpoint id. Refresh and GetDefaultDevice fill the dictionary, and notifications from one
 * enumerator shared by all instances keep it current. The constructor subscribes to that
 * enumerator; Dispose unsubscribes and then disposes every wrapper. Each notification handler
 * reads or changes the dictionary under its lock, then raises the public events outside the lock.
 * When a Control was given and the call arrives on another thread, those events are posted to the
 * Control's thread through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.IO.Audio.Vista;
using Calbelia.IO.Audio.Vista.Proxy;
using Calbelia.Runtime.InteropServices;

namespace Calbelia.IO.Audio.Vista
{
	public class MMDeviceManager : IDisposable
	{
		/// <summary>
		/// Shared by every instance; created on first use of Enumerator and released by Stop.
		/// </summary>
		private static MMDeviceEnumerator		m_enumerator;
		/// <summary>
		/// Guarded by locking itself through SyncDevices; Dispose sets it to null, after which any
		/// member that locks it throws.
		/// </summary>
		private Dictionary<string, MMDevice>	m_devices;
		private readonly DataFlow				m_dataFlow;
		private Control							m_control;

		static public void Stop()
		{
			// Takes the enumerator and clears the field in one atomic step, so two concurrent Stop
			// calls cannot both dispose it; a later Enumerator read creates a new one.
			MMDeviceEnumerator enumerator = System.Threading.Interlocked.Exchange<MMDeviceEnumerator>(ref m_enumerator, null);
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Maps a DataFlow to its legacy mixer type, e.g. Capture gives WaveIn; any other value
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public static MixerObjectType ToLegacy(DataFlow dataFlow)
		{
			DataFlow flow = dataFlow;

			switch (flow)
			{
				case DataFlow.Capture: return MixerObjectType.WaveIn;
				case DataFlow.Render:  return MixerObjectType.WaveOut;
				case DataFlow.All:     return MixerObjectType.MMSystem;
				default:               throw new ArgumentOutOfRangeException("dataFlow");
			}
		}

		object SyncDevices { get { return m_devices; } }

		#region Events

		public event MMDeviceHandler DeviceArrival;

		public event MMDeviceHandler DeviceRemoval;

		public event MMDeviceRoleHandler DefaultDeviceChanged;

		public event MMDeviceStateHandler DeviceStateChanged;

		#endregion

		#region Creation / Destruction

		public MMDeviceManager(DataFlow dataFlow)
			: this(dataFlow, null)
		{}

		/// <summary>
		/// With a null control, events are raised and removed devices disposed on the calling
		/// thread.
		/// </summary>
		public MMDeviceManager(DataFlow dataFlow, Control control)
		{
			m_dataFlow = dataFlow;
			m_control = control;

			m_devices = new Dictionary<string, MMDevice>();

			this.RegisterEvents();
		}

		/// <summary>
		/// Unsubscribes first so later notifications no longer reach a dictionary that Clear(true)
		/// sets to null.
		/// </summary>
		public void Dispose()
		{
			this.UnregisterEvents();
			this.Clear(true);

			GC.SuppressFinalize(this);
		}

		#endregion

		#region Properties

		public DataFlow DataFlow { get { return m_dataFlow; } }

		public MixerObjectType MixerObjectType { get { return ToLegacy(m_dataFlow); } }

		/// <summary>
		/// Looks only at known wrappers and returns null for an unknown id; it never queries the
		/// enumerator.
		/// </summary>
		public MMDevice this[string id]
		{
			get
			{
				Log.MethodEntry(id);

				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						return m_devices[id];
					}
				}
				return null;
			}
		}

		public MMDevice GetDefaultDevice(Role role)
		{
			Log.MethodEntry(role);

			// If this endpoint is already known, AddDevice disposes the proxy and returns the
			// existing wrapper without raising DeviceArrival; it returns null if wrapping failed.
			Proxy.MMDevice device = MMDeviceManager.Enumerator.DefaultAudioEndpoint(m_dataFlow, role);
			return this.AddDevice(device);
		}

		public MMDevice[] Devices
		{
			get
			{
				Log.MethodEntry();

				lock (this.SyncDevices)
				{
					// Copies the values under the lock, giving callers a snapshot they can iterate
					// while notifications change the dictionary.
					MMDevice[] devices = new MMDevice[m_devices.Values.Count];
					m_devices.Values.CopyTo(devices, 0);
					return devices;
				}
			}
		}

		public static MMDeviceEnumerator Enumerator
		{
			get
			{
				if (m_enumerator == null)
				{
					lock (typeof(MMDeviceManager))
					{
						// Checked again inside the lock so threads racing here create only one
						// enumerator.
						if (m_enumerator == null)
						{
							m_enumerator = new MMDeviceEnumerator();
						}
					}
				}
				return m_enumerator;
			}
		}

		#endregion

		#region Methods

		public void Refresh(DeviceState deviceState)
		{
			Log.MethodEntry(deviceState);

			// Adds endpoints in the given state but never removes known ones that are absent; each
			// proxy goes to AddDevice, which keeps or disposes it.
			using (MMDeviceCollection devices = MMDeviceManager.Enumerator.AudioEndpoints(m_dataFlow, deviceState))
			{
				for (int i = 0; i < devices.Count; i++)
				{
					this.AddDevice(devices[i]);
				}
			}
		}

		public void Clear()
		{
			Clear(false);
		}

		#endregion

		#region Callback handlers

		private void OnDeviceAdded(string deviceId)
		{
			try
			{
				Log.MethodEntry(deviceId);

				Proxy.MMDevice device = MMDeviceManager.Enumerator[deviceId];
				DataFlow dataFlow = MMDevice.GetDataFlow(device);
				// A manager for DataFlow.All accepts any endpoint; a Render manager disposes the
				// proxy of an arriving Capture endpoint and raises nothing.
				if (m_dataFlow == DataFlow.All || dataFlow == m_dataFlow)
				{
					this.AddDevice(device);
				}
				else
				{
					device.Dispose();
				}
			}
			catch (System.Exception e)
			{
				Log.Error(e);
			}
		}

		private void OnDeviceRemoved(string deviceId)
		{
			try
			{
				this.RemoveDevice(deviceId);
			}
			catch (System.Exception e)
			{
				Log.Error(e);
			}
		}

		private void OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
		{
			// Unlike OnDeviceAdded there is no case for DataFlow.All; only notifications whose
			// flow equals m_dataFlow are passed on.
			if (flow != m_dataFlow)
			{
				return;
			}

			try
			{
				this.ChangeDefaultDevice(defaultDeviceId, role);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		private void OnDeviceStateChanged(string deviceId, DeviceState newState)
		{
			try
			{
				this.ChangeDeviceState(deviceId, newState);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		private void OnDevicePropertyChanged(string deviceId, PropertyKey key)
		{
			try
			{
				this.ChangeDeviceProperty(deviceId, key);
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		#endregion

		#region Registration

		private void RegisterEvents()
		{
			MMDeviceEnumerator enumerator = MMDeviceManager.Enumerator;
			enumerator.DeviceAdded			+= this.OnDeviceAdded;
			enumerator.DeviceRemoved		+= this.OnDeviceRemoved;
			enumerator.DefaultDeviceChanged	+= this.OnDefaultDeviceChanged;
			enumerator.DeviceStateChanged	+= this.OnDeviceStateChanged;
			enumerator.DevicePropertyChanged += this.OnDevicePropertyChanged;
		}

		private void UnregisterEvents()
		{
			MMDeviceEnumerator enumerator = MMDeviceManager.Enumerator;
			enumerator.DeviceAdded			-= this.OnDeviceAdded;
			enumerator.DeviceRemoved		-= this.OnDeviceRemoved;
			enumerator.DefaultDeviceChanged	-= this.OnDefaultDeviceChanged;
			enumerator.DeviceStateChanged	-= this.OnDeviceStateChanged;
			enumerator.DevicePropertyChanged -= this.OnDevicePropertyChanged;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Clears all entries.
		/// </summary>
		private void Clear(bool disposing)
		{
			// Disposes every wrapper before emptying the dictionary; with disposing true the
			// dictionary itself is dropped, so that call must be the last use.
			lock (this.SyncDevices)
			{
				foreach (MMDevice device in m_devices.Values)
				{
					device.Dispose();
				}
				m_devices.Clear();

				if (disposing)
				{
					m_devices = null;
				}
			}
		}

		/// <summary>
		/// Creates a new <see cref="MMDevice"/> instance if it hasn't already
		/// been created. Otherwise, dispose the new device and return the
		/// existing one.
		/// </summary>
		private MMDevice AddDevice(Proxy.MMDevice deviceProxy)
		{
			// Ownership of the proxy passes here: it is either wrapped in the new MMDevice or
			// disposed when the id is already known.
			string		id      = deviceProxy.Id;
			MMDevice	device  = null;

			try
			{
				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						deviceProxy.Dispose();
						return m_devices[id];
					}

					m_devices[id] = device = new MMDevice(
						deviceProxy, m_dataFlow, m_control);
				}
				Log.LogMethodEntry(device);

				// Raised outside the lock and only for a newly added device; on an exception
				// before the wrapper exists, the error is logged and null returned.
				this.RaiseEvent(DeviceArrival, device);
			}
			catch (System.Exception e)
			{
				Log.Error(e);
			}
			return device;
		}

		/// <summary>
		/// Removes a device with the specified id from dictionary.
		/// </summary>
		private void RemoveDevice(string id)
		{
			try
			{
				MMDevice device = null;
				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						device = m_devices[id];
						if (device != null)
						{
							m_devices.Remove(id);
						}
					}
				}

				if (device != null)
				{
					Log.LogMethodEntry(device);

					try
					{
						this.RaiseEvent(DeviceRemoval, device);
					}
					finally
					{
						// The finally disposes the device even if a DeviceRemoval handler throws;
						// when marshalling, disposal is posted after the event, so handlers on the
						// Control's thread still get an undisposed device.
						if (m_control != null && m_control.InvokeRequired)
						{
							m_control.BeginInvoke(new MethodInvoker(device.Dispose));
						}
						else
						{
							device.Dispose();
						}
					}
				}
			}
			catch (System.Exception e)
			{
				Log.Error(e);
			}
		}

		private void ChangeDefaultDevice(string id, Role role)
		{
			try
			{
				MMDevice device = null;
				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						device  = m_devices[id];
					}
				}

				if (device != null)
				{
					Log.MethodEntry(device);

					this.RaiseEvent(DefaultDeviceChanged, device, role);
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
			Log.MethodExit();
		}

		private void ChangeDeviceState(string id, DeviceState newState)
		{
			try
			{
				MMDevice device = null;
				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						device = m_devices[id];
					}
				}

				if (device != null)
				{
					Log.LogMethodEntry(device);

					this.RaiseEvent(DeviceStateChanged, device, newState);
					// The event goes out before the device updates itself; when posted to the
					// Control's thread, handlers may run after OnStateChanged.
					device.OnStateChanged(newState);
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}
			
		private void ChangeDeviceProperty(string id, PropertyKey key)
		{
			try
			{
				MMDevice device = null;
				lock (this.SyncDevices)
				{
					if (m_devices.ContainsKey(id))
					{
						device = m_devices[id];
					}
				}

				if (device != null)
				{
					device.OnPropertyChanged(key);
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}
	
		private void RaiseEvent(MMDeviceHandler handler, MMDevice device)
		{
			// Passing the event as a parameter copies the delegate, so a concurrent unsubscribe
			// cannot null it between this check and the call; BeginInvoke returns at once, so a
			// posted handler's exception surfaces on the Control's thread, not in the caller's
			// catch.
			if (handler == null)
			{
				return;
			}

			if (m_control != null && m_control.InvokeRequired)
			{
				m_control.BeginInvoke(handler, device);

				return;
			}
			handler(device);
		}

		private void RaiseEvent(MMDeviceRoleHandler handler, MMDevice device, Role role)
		{
			if (handler == null)
			{
				return;
			}

			if (m_control != null && m_control.InvokeRequired)
			{
				m_control.BeginInvoke(handler, device, role);

				return;
			}
			handler(device, role);
		}

		private void RaiseEvent(MMDeviceStateHandler handler, MMDevice device, DeviceState state)
		{
			if (handler == null)
			{
				return;
			}

			if (m_control != null && m_control.InvokeRequired)
			{
				m_control.BeginInvoke(handler, device, state);

				return;
			}
			handler(device, state);
		}

		#endregion

		#region Fields

		private static readonly Log	Log = new Log();

		#endregion
	}
}
