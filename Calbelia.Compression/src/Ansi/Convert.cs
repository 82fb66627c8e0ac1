using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Ansi
{
    /// <summary>
    /// Convert between strings and ANSI byte arrays
    /// </summary>
    public sealed class Convert
    {
        /// <summary>
        /// Convert char string to unsigned char (byte) array
        /// </summary>
        /// <param name="strToConvert">Input string. Should contain only chars with ASCII values between 0 and 255</param>
        /// <returns>Array of unsigned chars (bytes)</returns>
        public static byte[] ToByteArray( string strToConvert )
        {
            // One byte per character, so the array is exactly as long as the string; a null string
            // throws a NullReferenceException here.
            byte[] convertedByteArray = new byte[strToConvert.Length];
            for (int i = 0; i < strToConvert.Length; i++)
            {
                char myChar = strToConvert[i];
                // Characters 0 to 255 keep their value as a byte, e.g. U+00E9 becomes 0xE9. Any
                // character from 256 up stops the whole conversion instead of truncating.
                if (myChar < 256)
                {
                    convertedByteArray[i] = (byte)myChar;
                }
                else
                {
                    // Ansi.ZLib.Compress2 catches this and returns ReturnCode.DataError.
                    throw new InvalidCharacterException();
                }
            }

            return convertedByteArray;
        }

        /// <summary>
        /// Convert Byte array to ANSI string
        /// </summary>
        /// <param name="byteArrayToConvert">Input byte array</param>
        /// <param name="length">Length of string to be created. Have to be less or equal to byteArrayToConvert's length</param>
        /// <returns>ANSI string</returns>
        public static string ToString( byte[] byteArrayToConvert, int length )
        {
            string outputString = string.Empty;

            Require.IsTrue( byteArrayToConvert != null );
            // A length of 0 passes the check and yields an empty string.
            Require.IsTrue( length >= 0 && length <= byteArrayToConvert.Length );

            // convert to string only if length of string is bigger then 0
            if ( length > 0 )
            {
                // Preset StringBuilder as the max length of a ANSI-8 bit string
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder( length, length );

                // convert the ANSI-8 bit array to unicode string
                for ( int i = 0; i < length; ++i )
                {
                    // Each byte becomes the char with the same code, e.g. 0xE9 becomes U+00E9.
                    // This is the exact reverse of ToByteArray.
                    stringBuilder.Append( System.Convert.ToChar( byteArrayToConvert[i] ) );
                }

                outputString = stringBuilder.ToString();
            }

            return outputString;
        }

        /// <summary>
        /// Convert Byte array to ANSI string
        /// </summary>
        /// <param name="byteArrayToConvert">Input byte array</param>
        /// <returns>ANSI string</returns>
        
        public static string ToString( byte[] byteArrayToConvert )
        {
            string outputString = string.Empty;

            // A zero-length array skips the loop and returns string.Empty.
            Require.IsTrue( byteArrayToConvert != null );

            // convert to string only if length of byteArrayToConvert is greater then 0
            if ( byteArrayToConvert.Length > 0 )
            {
                // Preset StringBuilder as the max length of a ANSI-8 bit string
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder( byteArrayToConvert.Length, byteArrayToConvert.Length );

                // convert the Ansi array to unicode string
                foreach ( byte buffer in byteArrayToConvert )
                {
                    stringBuilder.Append( System.Convert.ToChar( buffer ) );
                }

                outputString = stringBuilder.ToString();
            }

            return outputString;
        }
    }
}
