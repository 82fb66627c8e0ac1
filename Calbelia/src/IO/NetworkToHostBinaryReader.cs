using System;
using System.IO;
using System.Net;
using System.Text;

namespace Calbelia.IO
{
    /// <summary>
    /// A binary reader that reads from an <see cref="System.IO.Stream"/> converting the network portion of the read data to the host endian.
    /// </summary>
    public class NetworkToHostBinaryReader : BinaryReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkToHostBinaryReader"/> class representing a specified stream and using UTF-8 encoding.
        /// </summary>
        /// <param name="stream">The <see cref="System.IO.Stream"/> representing the input stream.</param>
        public NetworkToHostBinaryReader(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkToHostBinaryReader"/> class from a <see cref="Stream"/> instance and the specified encoding.
        /// </summary>
        /// <remarks>
        /// The <i>encoding</i> argument is not used to encode text stored in the <i>stream</i> argument, but is the encoding that the <see cref="BinaryReader"/> uses to decode string data, including property name strings.
        /// </remarks>
        /// <param name="stream">The input <see cref="Stream">stream</see>.</param>
        /// <param name="encoding">The character <see cref="Encoding">encoding</see> to use.</param>
        public NetworkToHostBinaryReader(Stream stream, Encoding encoding) : base(stream, encoding)
        {
        }

        /// <summary>
        /// Reads a two-byte signed integer from the current stream and advances the position of the stream by two bytes.
        /// </summary>
        /// <returns>A two-byte signed integer read from the current stream.</returns>
        public override short ReadInt16()
        {
            // Stream data is big-endian; on a little-endian host the bytes 0x12 0x34 are read as
            // 0x3412, and the swap turns them back into 0x1234.
            return IPAddress.NetworkToHostOrder(base.ReadInt16());
        }

        /// <summary>
        /// Reads a four-byte signed integer from the current stream and advances the position of the stream by four bytes.
        /// </summary>
        /// <returns>A four-byte signed integer read from the current stream.</returns>
        public override int ReadInt32()
        {
            // The swap is four bytes wide; for example, the bytes 00 00 01 00 give 256.
            return IPAddress.NetworkToHostOrder(base.ReadInt32());
        }

        /// <summary>
        /// Reads an eight-byte signed integer from the current stream and advances the position of the stream by eight bytes.
        /// </summary>
        /// <returns>An eight-byte signed integer read from the current stream.</returns>
        public override long ReadInt64()
        {
            // The eight-byte value is swapped in the same way.
            return IPAddress.NetworkToHostOrder(base.ReadInt64());
        }

        /// <summary>
        /// Reads a two-byte unsigned integer from the current stream
        /// and advances the position of the stream by two bytes.
        /// </summary>
        /// <returns>A two-byte unsigned integer read from this stream.</returns>
        public override UInt16 ReadUInt16()
        {
            // This calls the overridden ReadInt16, so the bytes are already swapped; the unchecked
            // cast keeps the bits, so -1 becomes 65535.
            return unchecked((UInt16) ReadInt16());
        }
        /// <summary>
        /// Reads a four-byte unsigned integer from the current stream and advances the position of the stream by four bytes.
        /// </summary>
        /// <returns>A four-byte unsigned integer read from this stream.</returns>
        public override UInt32 ReadUInt32()
        {
            // Goes through the swapping ReadInt32, and the bit pattern is kept for values with the
            // high bit set.
            return unchecked((UInt32) ReadInt32());
        }
        /// <summary>
        /// Reads an eight-byte unsigned integer from the current stream and advances the position of the stream by eight bytes.
        /// </summary>
        /// <returns>An eight-byte unsigned integer read from this stream.</returns>
        public override UInt64 ReadUInt64()
        {
            // Goes through the swapping ReadInt64, and the unchecked cast reinterprets the sign
            // bit rather than throwing.
            return unchecked((UInt64)ReadInt64());
        }
    }
}
