using System;

namespace Calbelia.IO.Hidpp.Registers
{
	/// <summary>
	/// Represents the 'Connect Device' register (0x82 / 255)
	/// </summary>
	[Serializable()]
	public struct ConnectDevice
	{
		private byte[] m_data;

		/// <summary>
		/// Creates a new write message for the connect device register.
		/// </summary>
		public static ConnectDevice CreateWriteRegister()
		{
			return new ConnectDevice(new byte[]
			{
				0x10,			// short packet
				0xFF,			// device index
				0x80,			// sub-id
				0x82,			// device connection register
				0x00,			// no default value
				0x00,			// no security mode
				0x00			// timeout default
			});
		}

		/// <summary>
		/// Creates a new write message for the connect device register.
		/// </summary>
		public static ConnectDevice CreateWriteRegister(ConnectDeviceAction action, ConnectDeviceSecurity security, int timeout)
		{
			return new ConnectDevice(new byte[]
			{
				0x10,			// short packet
				0xFF,			// device index
				0x80,			// sub-id
				0x82,			// device connection register
				(byte)action,	// action to perform
				(byte)security,	// security mode
				Register.NormalizeTime(timeout, 0x30, 0x00)
			});
		}

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="data">A register data</param>
		public ConnectDevice(byte[] data)
		{
			m_data = data;
		}

		#region Type and implicit operators

		/// <summary>
		/// Allows implicit conversion from <see cref="ConnectDevice"/> type to <see cref="byte"/>[] type.
		/// </summary>
		/// <param name="cd"></param>
		/// <returns></returns>
		public static implicit operator byte[](ConnectDevice cd)
		{
			return cd.m_data;
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="ConnectDevice"/> type to <see cref="Register"/> type.
		/// </summary>
		/// <param name="cd"></param>
		/// <returns></returns>
		public static implicit operator Register(ConnectDevice cd)
		{
			return new Register(cd.m_data);
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="ConnectDevice"/> type to <see cref="Report"/> type.
		/// </summary>
		/// <param name="cd"></param>
		/// <returns></returns>
		public static implicit operator Report(ConnectDevice cd)
		{
			return new Report(cd.m_data);
		}

		#endregion

		public ConnectDeviceAction Action
		{
			get { return (ConnectDeviceAction)m_data[Register.DataIndex(0)]; }
			set { m_data[Register.DataIndex(0)] = (byte)value; }
		}

		public ConnectDeviceSecurity Security
		{
			get { return (ConnectDeviceSecurity)m_data[Register.DataIndex(1)]; }
			set { m_data[Register.DataIndex(1)] = (byte)value; }
		}

		public int Timeout
		{
			get { return (int)m_data[Register.DataIndex(2)]; }
			set { m_data[Register.DataIndex(2)] = Register.NormalizeTime(value, 0x30, 0x00); }
		}
	}
}
