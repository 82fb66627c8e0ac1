using System;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Compression.ZLibWrapper;

namespace Calbelia.Compression.Binary
{
    /// <summary>
    /// Class provides compression/uncompression for binary data
    /// </summary>
    public sealed class ZLib
    {
        /// <summary>
        /// Compress input without any header or checksums.
        /// </summary>
        /// <param name="srcBuffer">Input text to be compressed</param>
        /// <param name="destBuffer">Output buffer with compressed input text. Memory will be allocated by function. Do NOT initialize!</param>
        /// <param name="destLength">Ouput buffer length</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress( byte[] srcBuffer, out byte[] destBuffer, out int destLength )
        {
            // srcBuffer.Length is read before the contract in Compress2, so a null buffer throws a
            // NullReferenceException here.
            return Compress2( srcBuffer, srcBuffer.Length, out destBuffer, out destLength, Level.Default );
        }

        /// <summary>
        /// Compress input without any header or checksums.
        /// </summary>
        /// <param name="srcBuffer">Input text to be compressed</param>
        /// <param name="srcLength">Length of input buffer</param>
        /// <param name="destBuffer">Output buffer with compressed input text. Memory will be allocated by function. Do NOT initialize!</param>
        /// <param name="destLength">Ouput buffer length</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress( byte[] srcBuffer, int srcLength, out byte[] destBuffer, out int destLength )
        {
            return Compress2( srcBuffer, srcLength, out destBuffer, out destLength, Level.Default );
        }
        

        /// <summary>
        /// Compress input without any header or checksums with given level of compression.
        /// </summary>
        /// <param name="srcBuffer">Input text to be compressed</param>
        /// <param name="destBuffer">Output buffer with compressed input text. Memory will be allocated by function. Do NOT initialize!</param>
        /// <param name="destLength">Ouput buffer length</param>
        /// <param name="level">Level of compression</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress2( byte[] srcBuffer, out byte[] destBuffer, out int destLength, Level level )
        {
            // As in Compress, a null buffer fails here before the contract check is reached.
            return Compress2( srcBuffer, srcBuffer.Length, out destBuffer, out destLength, level );
        }

        /// <summary>
        /// Compress input without any header or checksums with given level of compression.
        /// </summary>
        /// <param name="srcBuffer">Input text to be compressed</param>
        /// <param name="srcLength">Length of input buffer</param>
        /// <param name="destBuffer">Output buffer with compressed input text. Memory will be allocated by function. Do NOT initialize!</param>
        /// <param name="destLength">Ouput buffer length</param>
        /// <param name="level">Level of compression</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress2( byte[] srcBuffer, int srcLength, out byte[] destBuffer, out int destLength, Level level )
        {
            Require.IsTrue( srcBuffer != null );
            Require.IsTrue( srcLength >= 0 && srcLength <= srcBuffer.Length );

            // The starting estimate is the number of input bytes, not the array length.
            destLength = srcLength; // to be compressed buffer has to be at least of inputted length
            ReturnCode returnCode;

            do
            {
                // This uses the 8-bit sizing helper because the data is one byte per unit. The
                // Unicode helper would double the length.
                destLength = Ansi.ZLib.GetMinimalSizeForCompressedBuffer( destLength );
                // Each pass allocates a new array, so output from a failed attempt is discarded.
                destBuffer = new byte[destLength]; // to be compressed output buffer
            
                try
                {
                    // Only the first srcLength bytes are compressed. destLength is passed by ref,
                    // so its value after the call, not destBuffer.Length, is the data length.
                    returnCode = (ReturnCode)ZLibWrapper.ZLib.Compress2( destBuffer, ref destLength, srcBuffer, srcLength, (int)level ); 

                }

                catch ( InvalidCharacterException )
                {
                    returnCode = ReturnCode.DataError;
                }
 
            } while ( returnCode == ReturnCode.BufError ); // if output buffer is too small try to reallocate new buffer

            return returnCode;
        }

        /// <summary>
        /// Uncompress compressed byte buffer.
        /// </summary>
        /// <param name="srcBuffer">Byte array with compressed input data</param>
        /// <param name="destBuffer">Output buffer of uncompressed data</param>
        /// <param name="destLength">Output buffer length</param>
        /// <returns>Return code</returns>
        public static ReturnCode Uncompress( byte[] srcBuffer, out byte[] destBuffer, ref int destLength )
        {
            // A null srcBuffer throws a NullReferenceException here when its Length is read.
            return Uncompress( srcBuffer, srcBuffer.Length, out destBuffer, ref destLength ); 
        }

        /// <summary>
        /// Uncompress compressed byte buffer.
        /// </summary>
        /// <param name="srcBuffer">Byte array with compressed input data</param>
        /// <param name="srcLength">Source buffer length</param>
        /// <param name="destBuffer">Output buffer of uncompressed data</param>
        /// <param name="destLength">Output buffer length</param>
        /// <returns>Return code</returns>
        public static ReturnCode Uncompress( byte[] srcBuffer, int srcLength, out byte[] destBuffer, ref int destLength )
        {
            // destLength is the caller's capacity in bytes. It is not grown and BufError is not
            // retried.
            Require.IsTrue( srcLength >= 0 && srcLength <= srcBuffer.Length && destLength >=0  );

            destBuffer = new byte[destLength];

            ZLibWrapper.ZLib.ReturnCode returnCode = ZLibWrapper.ZLib.Uncompress( destBuffer, ref destLength, srcBuffer, srcLength );

            if ( returnCode != ZLibWrapper.ZLib.ReturnCode.OK )
            {
                // On failure the caller gets an empty array, never null, and a length of 0.
                destBuffer = new byte[0];
                destLength = 0;
            }

            // The numeric cast requires both enums to use the same value for each code.
            return (ReturnCode)returnCode;
        }
    }
}
