using System;

namespace Calbelia.IO.Hidpp.Registers
{
	/// <summary>
	/// Represents the Firmware Version register (0xF1 / 1 and 0xF1 / 2).
	/// </summary>
	[Serializable()]
	public struct FirmwareVersion
	{
		/// <summary>
		/// The struct only wraps this array; the byte[] conversion hands out the same array, and a
		/// default-constructed instance holds null, so its properties throw.
		/// </summary>
		private byte[] m_data;

        /// <summary>
        /// Creates a new read message for the Firmware Version register.
        /// </summary>
		public static FirmwareVersion CreateReadRegister(DeviceIndex deviceIndex, FwVersionPart part)
        {
            // Seven bytes: short packet 0x10, the device index, read sub-id 0x81, register 0xF1,
            // the requested part, then two zero bytes.
            return new FirmwareVersion(new byte[]
            {
                0x10,
                (byte)deviceIndex,
                0x81, // sub-id
                0xF1, // version
                (byte) part,
                0x00,
                0x00,
            });
        }

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="data">A register data</param>
		public FirmwareVersion(byte[] data)
		{
			m_data = data;
		}

		#region Type and implicit operators

		/// <summary>
		/// Allows implicit conversion from <see cref="FirmwareVersion"/> type to <see cref="byte"/>[] type.
		/// </summary>
		/// <param name="fv"></param>
		/// <returns></returns>
		public static implicit operator byte[](FirmwareVersion fv)
		{
			return fv.m_data;
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="FirmwareVersion"/> type to <see cref="Register"/> type.
		/// </summary>
		/// <param name="fv"></param>
		/// <returns></returns>
		public static implicit operator Register(FirmwareVersion fv)
		{
			return new Register(fv.m_data);
		}

		/// <summary>
		/// Allows implicit conversion from <see cref="FirmwareVersion"/> type to <see cref="Report"/> type.
		/// </summary>
		/// <param name="fv"></param>
		/// <returns></returns>
		public static implicit operator Report(FirmwareVersion fv)
		{
			return new Report(fv.m_data);
		}

		#endregion

		public int Major
		{
			get { return FromBcd(m_data[Register.DataIndex(1)]); }
		}

		public int Minor
		{
			get { return FromBcd(m_data[Register.DataIndex(2)]); }
		}

		public int Build
		{
			// Joins the two BCD data bytes as decimal digits: 0x12 and 0x05 give 12 * 100 + 5 =
			// 1205.
			get { return FromBcd(m_data[Register.DataIndex(1)]) * 100 + FromBcd(m_data[Register.DataIndex(2)]); }
		}

		/// <summary>
		/// Each nibble holds one decimal digit, so 0x42 gives 4 * 10 + 2 = 42. Nibbles above 9 are
		/// not rejected: 0x1A gives 10 + 10 = 20.
		/// </summary>
		private int FromBcd(byte b)
		{
			int tens = ((b & 0xF0) >> 4) * 10;
			int units = (b & 0x0F);
			return tens + units;
		}
	}
}
