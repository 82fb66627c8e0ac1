using System;

using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics.Log;

namespace Calbelia.IO.Audio.Remoting
{
	/// <summary>
	/// Exposes a remote <see cref="IVolume"/> interface.
	/// </summary>
	public class RemoteVolume : EventSender, IRemoteVolume
	{
		#region Data Members

		private IVolume m_volume;
		private string m_id;
		/// <summary>
		/// One Guid per instance. It tags the state snapshots this class raises itself: the
		/// snapshot a new subscriber gets and the one sent after a proxy swap.
		/// </summary>
		private readonly Guid LocalContext = Guid.NewGuid();

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new <see cref="RemoteVolume"/> object to expose the
		/// specified volume.
		/// </summary>
		/// <param name="volume">The volume to be exposed.</param>
		public RemoteVolume(IVolume volume)
		{
			m_volume = volume;
			// The Id is cached, so it survives later changes of Proxy, including setting it to
			// null. A null volume throws here.
			m_id = volume.Id;
			volume.VolumeChanged += new EventHandler(OnVolumeChanged);
		}

		#endregion

		#region EventSender

		/// <summary>
		/// Overrides the method to render event descriptions in a user-friendly way.
		/// </summary>
		/// <param name="eventId"></param>
		/// <returns></returns>
		protected override string DoFormatEvent(int eventId)
		{
			return ((VolumeEvent)eventId).ToString();
		}

		public override void SubscribeEvent(int id, Calbelia.Delegates.RemoteEvent handler)
		{
			base.SubscribeEvent(id, handler);
			VolumeEvent ve = (VolumeEvent)id;
			switch (ve)
			{
				case VolumeEvent.VolumeChanged:
					// A new VolumeChanged subscriber gets the current state at once, queued on
					// SubscriptionQueue.
					Invoke(this.SubscriptionQueue, handler, id, this, new VolumeChangedArgs(Mute, Level, LevelScalar, LocalContext));
					break;
			}
		}

		#endregion

		#region IRemoteVolume

		/// <summary>
		/// Gets the volume identifier.
		/// </summary>
		/// <value>
		/// The volume identifier.
		/// </value>
		public string Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Gets the maximum volume level as a float value.
		/// </summary>
		/// <remarks>This value must be in the range [0, 1].</remarks>
		public float Maximum
		{
			get
			{
				try
				{
					return Proxy.Maximum;
				}
				catch (Calbelia.IO.Audio.VolumeNotAvailableException)
				{
					return 0.0F;
				}
			}
		}

		/// <summary>
		/// Gets the minimum volume level as a float value.
		/// </summary>
		/// <remarks>This value must be in the range [0, 1].</remarks>
		public float Minimum
		{
			get
			{
				try
				{
					return Proxy.Minimum;
				}
				catch (Calbelia.IO.Audio.VolumeNotAvailableException)
				{
					return 0.0F;
				}
			}
		}

		/// <summary>
		/// Gets the volume level as a float value.
		/// </summary>
		/// <remarks>This value must be in the range [<see cref="Minimum"/>, <see cref="Maximum"/>].</remarks>
		public float Level
		{
			get
			{
				try
				{
					return Proxy.Level;
				}
				catch (Calbelia.IO.Audio.VolumeNotAvailableException)
				{
					return 0.0F;
				}
			}
		}

		/// <summary>
		/// Gets the scalar volume level as a float value.
		/// </summary>
		/// <remarks>This value must be in the range [0, 1].</remarks>
		public float LevelScalar
		{
			get
			{
				try
				{
					return Proxy.LevelScalar;
				}
				catch (Calbelia.IO.Audio.VolumeNotAvailableException)
				{
					// With no proxy, LevelScalar falls back to 1, while Maximum, Minimum and Level
					// fall back to 0 and Mute to false.
					return 1.0F;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the volume is muted.
		/// </summary>
		/// <value><see langword="true"/> if the volume is muted; otherwise, <see langword="false"/>.</value>
		public bool Mute
		{
			get
			{
				try
				{
					return Proxy.Mute;
				}
				catch (Calbelia.IO.Audio.VolumeNotAvailableException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Sets a new volume level.
		/// </summary>
		/// <param name="level">The new volume level in [<see cref="Minimum"/>, <see cref="Maximum"/>].</param>
		/// <param name="context">The application-defined ID of the event; ignored if not <see cref="Guid.Empty"/>.</param>
		public void SetLevel(float level, Guid context)
		{
			// With no proxy the setters do nothing and raise no error.
			try
			{
				Proxy.SetLevel(level, context);
			}
			catch (Calbelia.IO.Audio.VolumeNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Sets a new scalar volume level.
		/// </summary>
		/// <param name="level">The new volume level.</param>
		/// <param name="context">The application-defined ID of the event; ignored if not <see cref="Guid.Empty"/>.</param>
		public void SetLevelScalar(float level, Guid context)
		{
			try
			{
				Proxy.SetLevelScalar(level, context);
			}
			catch (Calbelia.IO.Audio.VolumeNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Mutes or unmutes the volume.
		/// </summary>
		/// <param name="mute"><code>true</code> to mute the volume, <code>false</code> to unmute it.</param>
		/// <param name="context">The application-defined ID of the event; ignored if not <see cref="Guid.Empty"/>.</param>
		public void SetMute(bool mute, Guid context)
		{
			try
			{
				Proxy.SetMute(mute, context);
			}
			catch (Calbelia.IO.Audio.VolumeNotAvailableException)
			{
			}
		}

		#endregion

		#region Speaker Remoting

		/// <summary>
		/// Gets or sets the wrapped IVolume interface.
		/// </summary>
		public IVolume Proxy
		{
			// The field is read once into a local, so a concurrent swap to null cannot slip in
			// between the check and the return.
			get { IVolume volume = m_volume; if (volume == null) throw new VolumeNotAvailableException(); return volume; }
			set
			{
				// Exchange swaps atomically. Setting the same proxy again does nothing. Going from
				// null subscribes and raises the new state. Going to null only unsubscribes. A
				// replacement moves the handler.
				IVolume oldProxy = System.Threading.Interlocked.Exchange<IVolume>(ref m_volume, value);

				if (value == oldProxy)
					return;

				if (oldProxy == null)
				{
					value.VolumeChanged += new EventHandler(OnVolumeChanged);
					OnVolumeChanged(this, new VolumeChangedArgs(value.Mute, value.Level, value.LevelScalar, LocalContext));
					return;
				}

				if (value == null)
				{
					oldProxy.VolumeChanged -= OnVolumeChanged;
					return;
				}

				oldProxy.VolumeChanged -= OnVolumeChanged;
				value.VolumeChanged += new EventHandler(OnVolumeChanged);

				bool mute = value.Mute;
				float level = value.Level;
				// Only mute and level are compared. A change in LevelScalar alone, such as 0.5 to
				// 0.6 at equal Level, raises no event.
				if (oldProxy.Mute != mute || oldProxy.Level != level)
				{
					OnVolumeChanged(this, new VolumeChangedArgs(mute, level, value.LevelScalar, LocalContext));
				}
			}
		}

		private void OnVolumeChanged(object sender, EventArgs e)
		{
			// Raised asynchronously on EventsQueue. The proxy's own EventArgs are passed through
			// unchanged.
			BeginRaiseEvent(this.EventsQueue, (int)VolumeEvent.VolumeChanged, this, e);
		}

		#endregion
	}
}
