using System;

namespace Calbelia.IO.Audio
{
	/// <summary>
	/// Provides data for the VolumeChanged event.
	/// </summary>
	[Serializable]
	public class VolumeChangedArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VolumeChangedArgs"/> class.
		/// </summary>
		/// <param name="mute">Indicates whether the device is muting its volume.</param>
		/// <param name="leveldB">Specifies the change in the device's volume level in decibels.</param>
		/// <param name="levelScalar">Specifies the change in the device's volume level.</param>
		/// <param name="context">Specifies the event context.</param>
		public VolumeChangedArgs(bool mute, float leveldB, float levelScalar,
			Guid context)
		{
			m_mute = mute;
			m_leveldB = leveldB;
			m_levelScalar = levelScalar;
			m_context = context;
		}

		/// <summary>
		/// Formats the value of the current instance using the specified format.
		/// </summary>
		/// <returns>A <see cref="System.String"/> containing that describes the current state.</returns>
		public override string ToString()
		{
			// Scalar shown to two decimals and decibels to one, e.g. "mute=False, level=0.50 (-6.0
			// dB), context=...".
			string result = string.Format("mute={0}, level={1:0.00} ({2:0.0} dB), context={3}",
				m_mute, m_levelScalar, m_leveldB, m_context);
			return result;
		}

		/// <summary>Gets a value that indicates whether the device is muting its volume.</summary>
		public bool Mute { get { return m_mute; } }

		/// <summary>Gets the change in the device's volume level in decibels.</summary>
		public float Level { get { return m_leveldB; } }

		/// <summary>Gets the change in the device's volume level.</summary>
		public float LevelScalar { get { return m_levelScalar; } }

		/// <summary>Gets the event context.</summary>
		public Guid Context { get { return m_context; } }

		private bool m_mute;
		private float m_leveldB;
		private float m_levelScalar;
		private Guid m_context;
	}
}
