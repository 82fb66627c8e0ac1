/*
 * Wraps an IAudioEndpointVolume and forwards level, scalar level and mute reads and writes to it.
 * It re-raises the endpoint's change notifications as VolumeChanged events, with this wrapper as
 * the sender. Adding, removing and raising handlers all share a lock on the instance itself.
 */
using System;
using System.Threading;
using Calbelia.Core;

namespace Calbelia.IO.Audio.Vista
{
	/// <summary>Provides support for Vista audio volume objects.</summary>
	public sealed class EndpointVolume : IVolume, IDisposable
	{
		public EndpointVolume(IAudioEndpointVolume volume, string id)
		{
			m_volume = volume;
			m_id = id;
			volume.VolumeChanged += OnVolumeChanged;
		}

		public void Dispose()
		{
			// Swapping the field to null atomically means only the first Dispose call disposes the
			// wrapped object; later calls return early.
			var volume = Interlocked.Exchange(ref m_volume, null);
			if (volume == null) return;
			((IDisposable)volume).Dispose();
			GC.SuppressFinalize(this);
		}

		public event EventHandler VolumeChanged
		{
			add
			{
				lock (SyncEvents)
				{
					m_volumeChanged -= value; // Avoid subscribing the same handler twice
					m_volumeChanged += value;
				}
				// A new subscriber is called at once with the current state and an empty context,
				// so it starts in sync.
				value(this, new VolumeChangedArgs(this.Mute, this.Level, this.LevelScalar, Guid.Empty));
			}
			remove { lock (SyncEvents) { m_volumeChanged -= value; } }
		}
		private object SyncEvents { get { return this; } }
		private EventHandler m_volumeChanged;

		public string Id { get { return m_id; } }
		private string m_id;

		public float Maximum { get { return GetVolumeRange(2); } }
		public float Minimum { get { return GetVolumeRange(0); } }
		public float Level { get { return m_volume.MasterVolumeLevel; } }
		public float LevelScalar { get { return m_volume.MasterVolumeLevelScalar; } }
		public bool Mute { get { return m_volume.Mute; } }

		public void SetLevel(float level, Guid context) { m_volume.SetMasterVolumeLevel(level, context); }
		public void SetLevelScalar(float level, Guid context) { m_volume.SetMasterVolumeLevelScalar(level, context); }
		public void SetMute(bool mute, Guid context) { m_volume.SetMute(mute, context); }

		public IAudioEndpointVolume SystemVolume { get { return m_volume; } }

		private float GetVolumeRange(int index)
		{
			float min, max, increment;
			m_volume.GetVolumeRange(out min, out max, out increment);
			// Index 0 gives the minimum, and any other index, such as the 2 that Maximum passes,
			// gives the maximum; the increment is dropped.
			return (index == 0) ? min : max;
		}

		private void OnVolumeChanged(AudioVolumeChangedArgs args)
		{
			EventHandler eventHandler = null;
			lock (SyncEvents)
			{
				// The handler list is copied under the lock and invoked outside it, so handlers
				// run without holding the lock.
				if (m_volumeChanged != null) eventHandler = m_volumeChanged.Clone() as EventHandler;
			}
			// Level is reread from the endpoint, while mute, scalar level and context come from
			// the notification.
			if (eventHandler != null) eventHandler(this, new VolumeChangedArgs(args.Mute, this.Level, args.MasterVolume, args.Context));
		}

		private IAudioEndpointVolume m_volume;
	}
}
