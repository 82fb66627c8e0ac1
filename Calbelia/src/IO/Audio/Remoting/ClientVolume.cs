/*
 * Wraps a remote volume object so that local code can read and set volume and be told of changes,
 * even while no remote volume is attached. Every getter and setter goes through RemoteVolume,
 * which throws VolumeNotAvailableException when no remote object is held. Callers then get fixed
 * fallback values, or the set is silently dropped. Assigning RemoteVolume moves the remote
 * VolumeChanged subscription from the old object to the new one. OnVolumeChanged forwards remote
 * notifications to local subscribers.
 */
using System;
using System.Runtime.Remoting;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime.Remoting;
using Calbelia.IO.Audio.Remoting;
namespace Calbelia.IO.Audio.Remoting {
	[Serializable]
	public class ClientVolume : IDisposable,IVolume {

		#region Construction

		/// <summary>
		/// No remote volume is held, so every getter returns its fallback until RemoteVolume is
		/// assigned.
		/// </summary>
		public ClientVolume()
		{
			m_id = String.Empty;
		}

		public ClientVolume(IRemoteVolume volume)
		{
			m_id = volume.Id;
			m_volume = volume;

			EventReceiver.Get(volume).AddEvent(
				(int)VolumeRemoteEvent.VolumeChanged,new EventHandler(OnVolumeChanged));
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// Assigning null unsubscribes from the current remote object's change event.
		/// </summary>
		public void Dispose()
		{
			RemoteVolume = null;
			GC.SuppressFinalize(this);
		}
	
		#endregion

		#region IVolume Members

		/// <summary>
		/// Register to this event to get alerted whenever the volume has changed.
		/// </summary>
		public event EventHandler VolumeChanged
		{
			// Removing before adding keeps a handler that is registered twice bound only once.
			add {
				lock(SyncEvents) {
					m_volumeChanged -= value;
					m_volumeChanged += value;
				}
				// The new handler gets the current state at once, outside the lock. With no remote
				// volume it receives false, 0 and 1.
				value(this,new VolumeChangedArgs(Mute,Level,LevelScalar,Guid.Empty));
			}
			remove {
				lock(SyncEvents) m_volumeChanged -=value;
			}
		}

		public string Id { get { return m_id; } }

		public float Maximum
		{
			get
			{
				try {
					return RemoteVolume.Maximum;
				}
				catch (VolumeNotAvailableException) {
					return 0.0F;
				}
			}
		}
		
		public float Minimum
		{
			get
			{
				try {
					return RemoteVolume.Minimum;
				}
				catch (VolumeNotAvailableException) {
					return 0.0F;
				}
			}
		}

		public float Level
		{
			get
			{
				try {
					return RemoteVolume.Level;
				}
				catch (VolumeNotAvailableException) {
					return 0.0F;
				}
			}
		}
		
		public float LevelScalar
		{
			get
			{
				try {
					return RemoteVolume.LevelScalar;
				}
				catch (VolumeNotAvailableException) {
					// The fallback is 1, unlike the other level getters, which fall back to 0.
					return 1.0F;
				}
			}
		}
		
		public bool Mute
		{
			get
			{
				try {
					return RemoteVolume.Mute;
				}
				catch (VolumeNotAvailableException) {
					return false;
				}
			}
		}

		public void SetLevel(float level,Guid context)
		{
			try {
				RemoteVolume.SetLevel(level,context);
			}
			catch (VolumeNotAvailableException) {
			}
		}
		
		public void SetLevelScalar(float level,Guid context)
		{
			try {
				RemoteVolume.SetLevelScalar(level,context);
			}
			catch (VolumeNotAvailableException) {
			}
		}
		
		public void SetMute(bool mute,Guid context)
		{
			try {
				RemoteVolume.SetMute(mute,context);
			}
			catch (VolumeNotAvailableException) {
			}
		}

		#endregion

		#region Private Members

		public IRemoteVolume RemoteVolume
		{
			get
			{
				lock (SyncRoot) {
					IRemoteVolume volume = m_volume;
					if (volume == null)
						throw new VolumeNotAvailableException();
					return volume;
				}
			}
			// A RemotingException while unsubscribing from the old object is only logged, so the
			// new object can still be attached.
			set
			{
				lock(SyncRoot) {
					if (m_volume != null) {
						try {
							EventReceiver.Get(m_volume).RemoveEvent((int)VolumeRemoteEvent.VolumeChanged,
								new EventHandler(OnVolumeChanged));
						}
						catch (RemotingException remotingException) {
							Log.LogWarning(remotingException);
						}
					}
					m_volume = value;
					if (m_volume != null) {
						EventReceiver.Get(m_volume).SubscribeEvent((int)VolumeRemoteEvent.VolumeChanged,
							new EventHandler(OnVolumeChanged),true);
					}
				}
			}
		}

		#region Implementation

		private void OnVolumeChanged(object sender,EventArgs e)
		{
			EventHandler volumeChanged = null;
			// The delegate is copied under the lock and invoked outside it, so handlers may
			// subscribe or unsubscribe while being called.
			lock (SyncEvents) {
				if (m_volumeChanged != null) {
					volumeChanged = (EventHandler)m_volumeChanged.Clone();
				}
			}
			if (volumeChanged != null) {
				volumeChanged(this,e);
			}
		}
	
		#endregion

		/// <summary>
		/// SyncRoot and SyncEvents both return this, so they share one lock.
		/// </summary>
		private object SyncRoot {
			get { return this; }
		}
		private object SyncEvents {
			get { return this; }
		}

		#endregion

		#region Fields

		private static readonly Log Log = new Log();

		private string m_id;
		private IRemoteVolume m_volume;
		private EventHandler m_volumeChanged;

		#endregion
	}
}
