using System;

namespace Calbelia.IO.Hidpp.Registers
{
	/// <summary>
	/// Represents the 'Discover Device' register (0x81 / 255)
	/// </summary>
	[Serializable()]
	public struct DiscoverDevice
	{
		/// <summary>
		/// A default-constructed instance holds a null array, so Action and Timeout throw until a
		/// message is assigned.
		/// </summary>
		private byte[] m_data;

		/// <summary>
		/// Creates a new read message for the discover device register.
		/// </summary>
		public static DiscoverDevice CreateReadRegister()
		{
			// Same layout as the write message but with read sub-id 0x81, so all three parameter
			// bytes stay zero.
			return new DiscoverDevice(new byte[]
			{
				0x10,			// short packet
				0xFF,			// device index
				0x81,			// sub-id
				0x81,			// device discovery register
				0x00,			// no parameters in a read request
				0x00,
                0x00
			});
		}

		/// <summary>
		/// Creates a new write message for the discover device register.
		/// </summary>
		public static DiscoverDevice CreateWriteRegister()
		{
			return new DiscoverDevice(new byte[]
			{
				0x10,			// short packet
				0xFF,			// device index
				0x80,			// sub-id
				0x81,			// device discovery register
				0x00,			// no default value
				0x00,			// timeout default
				0x00			// future compatibility
			});
		}

		/// <summary>
		/// Creates a new write message for the discover device register.
		/// </summary>
		public static DiscoverDevice CreateWriteRegister(Calbelia.IO.Hidpp.DiscoverDevice action, int timeout)
		{
			// The action goes into data byte 0 and the timeout into data byte 1, the positions the
			// Action and Timeout properties use.
			return new DiscoverDevice(new byte[]
			{
				0x10,			// short packet
				0xFF,			// device index
				0x80,			// sub-id
				0x81,			// device discovery register
				(byte)action,	// action to perform
				Register.NormalizeTime(timeout, 0x30, 0x00),
				0x00			// future compatibility
			});
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="data">A register data</param>
		public DiscoverDevice(byte[] data)
		{
			m_data = data;
		}

		#region Type and implicit operators

		/// <summary>
		/// Allows implicit conversion from <see cref="DiscoverDevice"/> type to <see cref="byte"/>[] type.
		/// </summary>
		/// <param name="dd"></param>
		/// <returns></returns>
		public static implicit operator byte[](DiscoverDevice dd)
		{
			return dd.m_data;
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="DiscoverDevice"/> type to <see cref="Register"/> type.
		/// </summary>
		/// <param name="dd"></param>
		/// <returns></returns>
		public static implicit operator Register(DiscoverDevice dd)
		{
			return new Register(dd.m_data);
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="DiscoverDevice"/> type to <see cref="Report"/> type.
		/// </summary>
		/// <param name="dd"></param>
		/// <returns></returns>
		public static implicit operator Report(DiscoverDevice dd)
		{
			return new Report(dd.m_data);
		}

		#endregion

		/// <summary>
		/// Both properties read and write the wrapped array in place, so copies of the struct and
		/// any byte[] taken from it all see the change.
		/// </summary>
		public Calbelia.IO.Hidpp.DiscoverDevice Action
		{
			get { return (Calbelia.IO.Hidpp.DiscoverDevice)m_data[Register.DataIndex(0)]; }
			set { m_data[Register.DataIndex(0)] = (byte)value; }
		}

		public int Timeout
		{
			// Returns the stored byte, which is the value after NormalizeTime, not necessarily the
			// value passed to the setter.
			get { return (int)m_data[Register.DataIndex(1)]; }
			set { m_data[Register.DataIndex(1)] = Register.NormalizeTime(value, 0x30, 0x00); }
		}
	}
}
