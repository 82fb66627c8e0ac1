using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Ansi
{
    /// <summary>
    /// Class provides compression/uncompression for ANSI encoded strings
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
        /// Compress ANSI input string into byte array without any header or checksums.
        /// </summary>
        /// <param name="textToCompress">ANSI encoded string to be compressed</param>
        /// <param name="compressedBuf">Output buffer with compressed result. DO NOT INITIALIZE! Function will simply assign newly created buffer</param>
        /// <param name="compressedLength">Length of out bufferL</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress( string textToCompress, out byte[] compressedBuf, out int compressedLength )
        {
           return Compress2( textToCompress, out compressedBuf, out compressedLength, Level.Default );
        }

        /// <summary>
        /// Compress ANSI input string into byte array without any header or checksums.
        /// </summary>
        /// <param name="textToCompress">ANSI encoded string to be compressed</param>
        /// <param name="compressedBuf">Output buffer with compressed result. DO NOT INITIALIZE! Function will simply assign newly created buffer</param>
        /// <param name="compressedLength">Length of out bufferL</param>
        /// <param name="level">Compression Level</param>
        /// <returns>Return code</returns>
        public static ReturnCode Compress2( string textToCompress, out byte[] compressedBuf, out int compressedLength, Level level )
        {
            // A null text throws here. For 8-bit text the character count equals the byte count of
            // the converted input.
            compressedLength =  textToCompress.Length; // to be compressed buffer has to be at least of inputted length

            ReturnCode returnCode;

            do
            {
                // On a retry this starts from the value the wrapper left in compressedLength after
                // the failed call, not from the text length.
                compressedLength = GetMinimalSizeForCompressedBuffer( compressedLength );
                compressedBuf = new byte[compressedLength]; // to be compressed output buffer
            
                try
                {
                    // The conversion sits inside the try, so a character above 255 ends the loop
                    // with DataError instead of escaping as an exception.
                    byte[] inputBuffer = Convert.ToByteArray( textToCompress );
                    // compressedLength is passed by ref, so use its value after the call, not
                    // compressedBuf.Length, as the data length.
                    returnCode = (ReturnCode)ZLibWrapper.ZLib.Compress2( compressedBuf, ref compressedLength, inputBuffer, inputBuffer.Length, (int)level ); 
                }
                catch ( InvalidCharacterException )
                {
                    returnCode = ReturnCode.DataError;
                }
 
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
            // Negative lengths are rejected by the contract.
            Require.IsTrue( lengthOfTextToCompress >= 0 );

            return ZLibWrapper.ZLib.GetMinimalLengthForCompressedBuffer( lengthOfTextToCompress );
        }

        /// <summary>
        /// Uncompress ANSI compressed byte buffer.
        /// </summary>
        /// <param name="bufferToUncompress">Byte array with ANSI compressed input text</param>
        /// <param name="bufferLength">Length of input buffer</param>
        /// <param name="uncompressedText">Output buffer of uncompressed ANSI string</param>
        /// <param name="uncompressedLength">Length of output uncompressed buffer</param>
        /// <returns>Return code</returns>
        public static ReturnCode Uncompress( byte[] bufferToUncompress, int bufferLength, out string uncompressedText, ref int uncompressedLength )
        {
            Require.IsTrue( bufferToUncompress != null );
            // uncompressedLength is the caller's capacity in bytes, which for 8-bit text equals
            // characters. The buffer is never grown and BufError is not retried, so the size has
            // to be known in advance.
            Require.IsTrue( bufferLength >= 0 && bufferLength <= bufferToUncompress.Length && uncompressedLength >= 0 );

            ZLibWrapper.ZLib.ReturnCode returnCode;

            // One byte per character, so unlike the Unicode variant the capacity is not scaled.
            byte[] uncompressedBuf = new byte[uncompressedLength];

            returnCode = ZLibWrapper.ZLib.Uncompress( uncompressedBuf, ref uncompressedLength, bufferToUncompress, bufferLength );
            
            if ( returnCode == ZLibWrapper.ZLib.ReturnCode.OK )
            {
                // Only the first uncompressedLength bytes become text; the rest of the buffer is
                // ignored.
                uncompressedText = Convert.ToString( uncompressedBuf, uncompressedLength );
            }
            else
            {
                // On any failure both outputs are reset, so no partial text reaches the caller.
                uncompressedText = string.Empty;
                uncompressedLength = 0;
            }
            
            // The cast keeps the numeric value, so both enums must use the same numbers for each
            // code.
            return (ReturnCode)returnCode;
        }

    }
}
