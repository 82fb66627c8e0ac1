using System;

namespace Calbelia.Compression.ZLibWrapper
{
    public partial class ZLib
    {
        /// <summary>
        /// Compresses srcLength bytes of src into dest in the zlib format. pDestLength goes in as the
        /// capacity of dest and comes back as the bytes written.
        /// </summary>
        public static unsafe ReturnCode Compress2(byte[] dest, ref int pDestLength, byte[] src, int srcLength, int level)
        {
            UIntPtr destLength = new UIntPtr((uint) pDestLength);
            int returnCode;
            fixed (byte* pDest = dest, pSrc = src)
            {
                returnCode = Module.compress2(pDest, &destLength, pSrc, new UIntPtr((uint) srcLength), level);
            }
            pDestLength = (int) destLength.ToUInt32();
            return (ReturnCode) returnCode;
        }

        public static ReturnCode Compress2(byte[] dest, ref int pDestLength, byte[] src, int srcLength, Level level)
        {
            return Compress2(dest, ref pDestLength, src, srcLength, (int) level);
        }

        /// <summary>
        /// Uncompresses srcLength bytes of zlib data from src into dest. pDestLength goes in as the
        /// capacity of dest and comes back as the bytes written.
        /// </summary>
        public static unsafe ReturnCode Uncompress(byte[] dest, ref int pDestLength, byte[] src, int srcLength)
        {
            UIntPtr destLength = new UIntPtr((uint) pDestLength);
            int returnCode;
            fixed (byte* pDest = dest, pSrc = src)
            {
                returnCode = Module.uncompress(pDest, &destLength, pSrc, new UIntPtr((uint) srcLength));
            }
            pDestLength = (int) destLength.ToUInt32();
            return (ReturnCode) returnCode;
        }

        /// <summary>
        /// Copies the zlib version text (one byte a character) into version. pLength goes in as the
        /// capacity of version and comes back as the bytes written.
        /// </summary>
        public static unsafe void GetZLibVersion(byte[] version, ref int pLength)
        {
            sbyte* zlibVersion = Module.zlibVersion();
            int length = (int) Module.strlen(zlibVersion);
            if (length > pLength)
            {
                length = pLength;
            }
            for (int i = 0; i < length; i++)
            {
                version[i] = (byte) zlibVersion[i];
            }
            pLength = length;
        }
    }
}
