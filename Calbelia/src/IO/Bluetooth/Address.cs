using System;
using System.Text;
using System.Globalization;
using Calbelia.Collections;

namespace Calbelia.IO.Bluetooth
{
    /// <summary>
    /// Defines a Bluetooth device address.
    /// </summary>
    [Serializable]
    public struct Address
    {
        /// <summary>
        /// The BE form holds the six address bytes. The LE16 form holds eight, two of which are
        /// zero padding.
        /// </summary>
        private const int BeSize = 6;
        private const int LeSize = 8;

        /// <summary>
        /// All Null values wrap this one array, so its bytes must not be written through the byte[]
        /// conversion.
        /// </summary>
        private static byte[] m_null = new byte[BeSize];

        /// <summary>
        /// Its length alone decides the layout: 6 reads as BigEndian, any other length as
        /// LittleEndian16.
        /// </summary>
        private byte[] m_data;

        /// <summary>
        /// Gets the null address (all bytes are 0's).
        /// </summary>
        public static Address Null
        {
            get { return new Address(m_null); }
        }

        /// <summary>
        /// Creates a buffer that will hold an address in the specified format.
        /// </summary>
        /// <param name="format">Address format.</param>
        /// <returns>A buffer that will hold an address in the specified format.</returns>
        public static byte[] CreateBuffer(AddressFormat format)
        {
            switch (format)
            {
                case AddressFormat.BigEndian:
                    return new byte[BeSize];
                default:
                    return new byte[LeSize];
            }
        }

        /// <summary>
        /// Extracts an address from a larger buffer.
        /// </summary>
        /// <param name="format">Address format.</param>
        /// <param name="data">Buffer holding an address.</param>
        /// <param name="index">Index of the first byte in the address.</param>
        /// <returns>The address that starts at the specified index.</returns>
        public static Address Create(AddressFormat format, byte[] data, int index)
        {
            var address = CreateBuffer(format);

            // Copies 6 bytes for BigEndian and 8 otherwise, and throws if data holds fewer than
            // that from index on.
            Array.Copy(data, index, address, 0, address.Length);
            return new Address(address);
        }

        /// <summary>
        /// Defines an address from its binary data.
        /// </summary>
        /// <param name="data">Binary data (beData).</param>
        public Address(byte[] data)
        {
            // The array is kept as given, not copied.
            m_data = data;
        }

        /// <summary>
        /// Defines an address as a string like either "FF01220ACC09" or "FF:01:22:0A:CC:09".
        /// </summary>
        /// <param name="address">Address to be defined.</param>
        public Address(string address)
            : this(address, NumberStyles.HexNumber, ':')
        {
        }

        /// <summary>
        /// Defines an address as a string like either "FF01220ACC09" or "FF:01:22:0A:CC:09".
        /// </summary>
        /// <param name="address">Address to be defined.</param>
        /// <param name="separator">The separator used to separate each byte pair (If separator == 0, assume no separator characters).</param>
        public Address(string address, char separator)
            : this(address, NumberStyles.HexNumber, separator)
        {
        }

        /// <summary>
        /// Defines an address as a string like either "FF01220ACC09" or "FF:01:22:0A:CC:09".
        /// </summary>
        /// <param name="address">Address to be defined.</param>
        /// <param name="style">Byte pair formatting style.</param>
        /// <param name="separator">The separator used to separate each byte pair (If separator == 0, assume no separator characters).</param>
        public Address(string address, NumberStyles style, char separator)
        {
            int length;
            int index;

            if (separator == (char)0 || address.IndexOf(separator) < 0)
            {
                // Two hex digits per byte, so "FF01220ACC09" gives 6 bytes. An odd trailing digit
                // is ignored.
                length = address.Length >> 1;
                m_data = new byte[length];
                for (index = 0; index < length; ++index)
                    m_data[index] = byte.Parse(address.Substring(index << 1, 2), NumberStyles.HexNumber);
            }
            else
            {
                // "FF:01:22:0A:CC:09" splits into 6 parts, so the number of parts sets the address
                // length.
                string[] data = address.Split(separator);

                length = data.Length;
                m_data = new byte[length];
                for (int i = 0; i < length; ++i)
                    m_data[i] = byte.Parse(data[i], style);
            }
        }

        public override string ToString()
        {
            return ToString(":");
        }

        public override int GetHashCode()
        {
            // Hashes the BE form, so a BE and an LE16 address for the same device hash alike,
            // matching Equals.
            return ArrayServices.GetHashCode((byte[])ToBeFormat());
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
                return true;
            if (!(obj is Address))
                return false;

            Address address = (Address)obj;

            if (Object.ReferenceEquals(m_data, address.m_data))
                return true;
            // Equal lengths compare raw bytes. Otherwise both are brought to BE so the two layouts
            // of one address compare equal.
            if (m_data.Length == address.m_data.Length)
                return ArrayServices.AreEqual((byte[])this, (byte[])address);
            return ArrayServices.AreEqual((byte[])ToBeFormat(), (byte[])address.ToBeFormat());
        }

        /// <summary>
        /// Returns the stored array itself, so writes through it change this address and any copy
        /// sharing the array.
        /// </summary>
        public static implicit operator byte[](Address address)
        {
            return address.m_data;
        }

        /// <summary>
        /// Gets the format of the address.
        /// </summary>
        public AddressFormat Format
        {
            get
            {
                if (m_data.Length == BeSize)
                    return AddressFormat.BigEndian;
                return AddressFormat.LittleEndian16;
            }
        }

        /// <summary>
        /// Gets whether or not the address is NULL, i.e., all its bytes are 0.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return ArrayServices.IsNull(m_data);
            }
        }

        /// <summary>
        /// Prints a Bluetooth address as a sequence of bytes separated by a delimiter.
        /// </summary>
        /// <param name="separator">Separator between bytes.</param>
        /// <returns>Address represented as bytes of a hex value separated by a delimiter.</returns>
        public string ToString(string separator)
        {
            // Always prints in BE order, whatever the stored layout. Byte 0 is read before the
            // loop, so an empty address throws.
            byte[] data = (byte[])ToBeFormat();
            StringBuilder buffer = new StringBuilder(3 * data.Length);

            buffer.AppendFormat("{0:X2}", data[0]);
            for (int index = 1; index < data.Length; ++index)
                buffer.AppendFormat("{0}{1:X2}", separator, data[index]);
            return buffer.ToString();
        }

        public static bool operator ==(Address address1, Address address2)
        {
            return address1.Equals(address2);
        }

        public static bool operator !=(Address address1, Address address2)
        {
            return !(address1 == address2);
        }

        public Address ToLe16Format()
        {
            if (this.Format == AddressFormat.LittleEndian16)
                return new Address(m_data);
            return BeToLe16Format(m_data);
        }

        public Address ToBeFormat()
        {
            if (this.Format == AddressFormat.BigEndian)
                return new Address(m_data);
            return Le16ToBeFormat(m_data);
        }

        public int ToLe16Format(byte[] leData, int destinationIndex)
        {
            if (this.Format == AddressFormat.LittleEndian16)
            {
                // Returns the index just past the written bytes, e.g. destinationIndex 2 returns
                // 10.
                Array.Copy(m_data, 0, leData, destinationIndex, m_data.Length);
                return destinationIndex + m_data.Length;
            }
            return BeToLe16Format(m_data, 0, leData, destinationIndex);
        }

        public int ToBeFormat(byte[] beData, int destinationIndex)
        {
            if (this.Format == AddressFormat.BigEndian)
            {
                Array.Copy(m_data, 0, beData, destinationIndex, m_data.Length);
                return destinationIndex + m_data.Length;
            }
            return Le16ToBeFormat(m_data, 0, beData, destinationIndex);
        }

        public static Address BeToLe16Format(byte[] beData)
        {
            return BeToLe16Format(beData, 0);
        }

        public static Address BeToLe16Format(byte[] beData, int sourceIndex)
        {
            byte[] leData = new byte[LeSize];

            BeToLe16Format(beData, sourceIndex, leData, 0);
            return new Address(leData);
        }

        public static Address Le16ToBeFormat(byte[] leData)
        {
            return Le16ToBeFormat(leData, 0);
        }

        public static Address Le16ToBeFormat(byte[] leData, int sourceIndex)
        {
            byte[] beData = new byte[BeSize];

            Le16ToBeFormat(leData, sourceIndex, beData, 0);
            return new Address(beData);
        }

        /// <summary>
        /// Copies the address data in BE format to a buffer in LE 16-bit format.
        /// </summary>
        /// <param name="beData">Buffer containing an address in BE format.</param>
        /// <param name="sourceIndex">First byte in the address in the source buffer.</param>
        /// <param name="leData">Buffer having enough space to hold the address in LE format.</param>
        /// <param name="destinationIndex">Index into the destination buffer where the first byte will be placed in LE format.</param>
        /// <returns>NEW index into the destination buffer.</returns>
        public static int BeToLe16Format(byte[] beData, int sourceIndex, byte[] leData, int destinationIndex)
        {
            // Both buffers are checked before any byte is written, so a size failure leaves leData
            // untouched.
            if (beData.Length < sourceIndex + Address.BeSize)
                throw new ArgumentException("buffer too small", "beData");
            if (leData.Length < destinationIndex + Address.LeSize)
                throw new ArgumentException("buffer too small", "leData");

            // BE 01 02 03 04 05 06 becomes LE16 04 00 06 05 03 00 02 01, with bytes 1 and 5 as
            // zero padding.
            leData[destinationIndex]     = beData[sourceIndex + 3];
            leData[destinationIndex + 1] = 0;
            leData[destinationIndex + 2] = beData[sourceIndex + 5];
            leData[destinationIndex + 3] = beData[sourceIndex + 4];
            leData[destinationIndex + 4] = beData[sourceIndex + 2];
            leData[destinationIndex + 5] = 0;
            leData[destinationIndex + 6] = beData[sourceIndex + 1];
            leData[destinationIndex + 7] = beData[sourceIndex];
            return destinationIndex + 8;
        }

        /// <summary>
        /// Copies the address in LE 16-bit format to a buffer in BE format.
        /// </summary>
        /// <param name="leData">Buffer containing an address in LE-16 format.</param>
        /// <param name="sourceIndex">First byte in the address in the source buffer.</param>
        /// <param name="beData">Buffer having enough space to hold the address in BE format.</param>
        /// <param name="destinationIndex">Index into the destination buffer where the first byte will be placed in BE format.</param>
        /// <returns>NEW index into the destination buffer.</returns>
        public static int Le16ToBeFormat(byte[] leData, int sourceIndex, byte[] beData, int destinationIndex)
        {
            if (leData.Length < sourceIndex + Address.LeSize)
                throw new ArgumentException("buffer too small", "leData");
            if (beData.Length < destinationIndex + Address.BeSize)
                throw new ArgumentException("buffer too small", "beData");

            // Inverse of BeToLe16Format: LE16 04 00 06 05 03 00 02 01 gives back BE 01 02 03 04 05
            // 06, and the padding bytes are dropped.
            beData[destinationIndex]     = leData[sourceIndex + 7];
            beData[destinationIndex + 1] = leData[sourceIndex + 6];
            beData[destinationIndex + 2] = leData[sourceIndex + 4];
            beData[destinationIndex + 3] = leData[sourceIndex];
            beData[destinationIndex + 4] = leData[sourceIndex + 3];
            beData[destinationIndex + 5] = leData[sourceIndex + 2];
            return destinationIndex + 6;
        }
    }
}
