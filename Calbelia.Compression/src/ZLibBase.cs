namespace Calbelia.Compression
{
	/// <summary>
	/// Provides access to the zLib version.
	/// </summary>
    public sealed class ZLibBase
    {
        /// <summary>
        /// String is in ANSI-8
        /// </summary>
        private const int MAX_LENGTH_VERSION = 10;

        /// <summary>
        /// Get zLib version.
        /// Should be same as zLib.h defined ZLIB_VERSION in 'zlib.h' file.
        /// Is implemented in this way, because you are not able to create dll imports with variable length of string single-handedly
        /// </summary>
        public static string GetZLibVersion()
        {
            // The wrapper gets the capacity in and reports by ref how many bytes it wrote.
            int versionLength = MAX_LENGTH_VERSION; // zlib version is an extremely short text

            byte[] version = new byte[versionLength];

            ZLibWrapper.ZLib.GetZLibVersion( version, ref versionLength );

            // Only versionLength bytes are decoded, one character per byte.
            return Ansi.Convert.ToString( version, versionLength );
        }
    }
}
