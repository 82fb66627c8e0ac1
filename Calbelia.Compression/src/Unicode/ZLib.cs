using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Unicode
{
    /// <summary>
    /// Class provides compression/uncompression for Unicode encoded strings
    /// </summary>
    public sealed class ZLib
    {
        /// <summary>
        /// Get zLib version. 
        /// Should same as zLib.h defined ZLIB_VERSION in 'zlib.h' file.
        /// Is implemented in this way, because you are not able to create dll imports with variable length of string single-handedly
        /// </summary>
        public static string GetZLibVersion()
        {
            return ZLibBase.GetZLibVersion();
        }

        /// <summary>
        /// Compress Unicode input string into byte array without any header or checksums.
        /// </summary>
        /// <param name="textToCompress">Unicode encoded string to be compressed</param>
        /// <param name="compressedBuf">Output buffer with compressed result. DO NOT INITIALIZE! Function will simply assign newly created buffer</param>
        /// <param name="compressedLength">Length of out bufferL</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress( string textToCompress, out byte[] compressedBuf, out int compressedLength )
        {
            return Compress2( textToCompress, out compressedBuf, out compressedLength, Level.Default );
        }

        /// <summary>
        /// Compress Unicode input string into byte array without any header or checksums.
        /// </summary>
        /// <param name="textToCompress">Unicode encoded string to be compressed</param>
        /// <param name="compressedBuf">Output buffer with compressed result. DO NOT INITIALIZE! Function will simply assign newly created buffer</param>
        /// <param name="compressedLength">Length of out bufferL</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress2( string textToCompress, out byte[] compressedBuf, out int compressedLength, Level level )
        {
            // This starts from the character count. GetMinimalSizeForCompressedBuffer doubles it
            // to bytes.
            compressedLength = textToCompress.Length; // to be compressed buffer has to be at least of inputted length

            ReturnCode returnCode;

            do
            {
                // On a retry the value the wrapper left in compressedLength is doubled again by
                // the sizing helper before the bound is taken.
                compressedLength = GetMinimalSizeForCompressedBuffer( compressedLength );
                compressedBuf = new byte[compressedLength]; // to be compressed output buffer

                // Every string can be encoded, so unlike the 8-bit variant no DataError comes from
                // the conversion.
                byte[] inputBuffer = Convert.ToByteArray( textToCompress );
                // inputBuffer.Length is twice textToCompress.Length.
                returnCode = (ReturnCode)ZLibWrapper.ZLib.Compress2( compressedBuf, ref compressedLength, inputBuffer, inputBuffer.Length, (int)level );

            } while ( returnCode == ReturnCode.BufError ); // if output buffer is too small try to reallocate new buffer

            return returnCode;
        }

        /// <summary>
        /// Returns the minimal buffer length of adequate max length to out buffer of Compress function
        /// </summary>
        /// <param name="lengthOfTextToCompress">Text length to be compressed</param>
        /// <returns>Minimal out buffer length</returns>
        public static int GetMinimalSizeForCompressedBuffer( int lengthOfTextToCompress )
        {
            Require.IsTrue( lengthOfTextToCompress >= 0 );

            // Each UTF-16 char takes 2 bytes, e.g. 10 characters are sized as 20 input bytes.
            return ZLibWrapper.ZLib.GetMinimalLengthForCompressedBuffer( 2 * lengthOfTextToCompress );
        }

        /// <summary>
        /// Uncompress Unicode compressed byte buffer.
        /// </summary>
        /// <param name="bufferToUncompress">Byte array with Unicode compressed input text</param>
        /// <param name="bufferLength">Length of input buffer</param>
        /// <param name="uncompressedText">Output buffer of uncompressed Unicode string</param>
        /// <param name="uncompressedLength">Length of output uncompressed buffer in UTF-16 characters (2 bytes each)</param>
        /// <returns>Return code</returns>
        public static ReturnCode Uncompress( byte[] bufferToUncompress, int bufferLength, out string uncompressedText, ref int uncompressedLength )
        {
            Require.IsTrue( bufferToUncompress != null );
            // Here uncompressedLength is the capacity in characters, not bytes.
            Require.IsTrue( bufferLength >= 0 && bufferLength <= bufferToUncompress.Length && uncompressedLength >= 0 );

            ZLibWrapper.ZLib.ReturnCode returnCode;

            // E.g. a capacity of 50 characters allocates 100 bytes.
            byte[] uncompressedBuf = new byte[2 * uncompressedLength]; // Unicode characters are represented with two bytes each
            int uncompressedLengthInBytes = 2 * uncompressedLength; // wrapper expects buffer length in bytes

            returnCode = ZLibWrapper.ZLib.Uncompress( uncompressedBuf, ref uncompressedLengthInBytes, bufferToUncompress, bufferLength );

            if (returnCode == ZLibWrapper.ZLib.ReturnCode.OK)
            {
                // Only the bytes actually written are decoded.
                uncompressedText = Convert.ToString( uncompressedBuf, uncompressedLengthInBytes );
                // An odd byte count rounds down, e.g. 101 bytes report 50 characters.
                uncompressedLength = uncompressedLengthInBytes / 2; // In wide characters.
            }
            else
            {
                // On any failure both outputs are reset, so no partial text reaches the caller.
                uncompressedText = string.Empty;
                uncompressedLength = 0;
            }
            
            return (ReturnCode)returnCode;
        }
    }
}
