using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Unicode
{
    /// <summary>
    /// Convert between Unicode encoded data and byte arrays
    /// </summary>
    sealed internal class Convert
    {
        /// <summary>
        /// Convert String object to byte array
        /// </summary>
        /// <param name="strToConvert">Unicode to convert</param>
        /// <returns>Converted data array</returns>
        public static byte[] ToByteArray( string strToConvert )
        {
            // UnicodeEncoding with default settings is UTF-16 little-endian, two bytes per char,
            // e.g. "AB" becomes 41 00 42 00.
            System.Text.UnicodeEncoding unicodeEncoding = new System.Text.UnicodeEncoding();

            return unicodeEncoding.GetBytes( strToConvert );
        }

        /// <summary>
        /// Convert Byte array to Unicode string
        /// </summary>
        /// <param name="byteArrayToConvert">Byte array to convert</param>
        /// <param name="length">Length of byte array to convert</param>
        /// <returns>Converted Unicode text</returns>
        public static string ToString( byte[] byteArrayToConvert, int length )
        {
            string outputString = string.Empty;

            Require.IsTrue( byteArrayToConvert != null );
            Require.IsTrue( length >= 0 && length <= byteArrayToConvert.Length );
        
            if ( length >= 0 )
            {
                System.Text.UnicodeEncoding unicodeEncoding = new System.Text.UnicodeEncoding();

                // length counts bytes, not characters: 6 bytes decode to 3 chars.
                outputString = unicodeEncoding.GetString( byteArrayToConvert, 0, length );
            }

            return outputString;
        }

        /// <summary>
        /// Convert Byte array to Unicode string
        /// </summary>
        /// <param name="byteArrayToConvert">Byte array to convert</param>
        /// <returns>Converted Unicode text</returns>
        public static string ToString( byte[] byteArrayToConvert )
        {
            string outputString = string.Empty;

            Require.IsTrue( byteArrayToConvert != null );
        
            // The whole array is decoded, so its length should be even.
            System.Text.UnicodeEncoding unicodeEncoding = new System.Text.UnicodeEncoding();

            outputString = unicodeEncoding.GetString( byteArrayToConvert );

            return outputString;
        }
    }
}
