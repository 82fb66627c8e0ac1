/*
 * Wraps zlib compression in a static ZLib class whose static constructor runs CrtDll.Initialize
 * before any ZLib member is first used. Close runs the matching termination. CrtDll turns a zero
 * result, or any exception from Module's start and stop calls, into a CrtDllException that keeps
 * the cause as its inner exception. Compress forwards to Compress2 at the default level, and a
 * sizing helper estimates the destination capacity.
 */
using System;

namespace Calbelia.Compression.ZLibWrapper
{
    [Serializable]
    public class CrtDllException : ApplicationException
    {
        public CrtDllException()
        {
        }

        public CrtDllException(string message) : base(message)
        {
        }

        public CrtDllException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CrtDllException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    public class CrtDll
    {
        public static void Initialize()
        {
            try
            {
                if (Module.__crt_dll_initialize() == 0)
                {
                    throw new CrtDllException("Unable to initialize C Runtime");
                }
            }
            catch (Exception exception)
            {
                throw new CrtDllException("Unable to initialize C Runtime", exception);
            }
        }

        public static void Terminate()
        {
            try
            {
                if (Module.__crt_dll_terminate() == 0)
                {
                    throw new CrtDllException("Unable to terminate C Runtime");
                }
            }
            catch (Exception exception)
            {
                throw new CrtDllException("Unable to terminate C Runtime", exception);
            }
        }
    }

    public partial class ZLib
    {
        public enum Level
        {
            /// <summary>
            /// -1 is zlib's Z_DEFAULT_COMPRESSION, which zlib maps to level 6.
            /// </summary>
            Default = -1,
            Nine = 9,
            BestCompression = 9,
            Eight = 8,
            Seven = 7,
            Six = 6,
            Five = 5,
            Four = 4,
            Three = 3,
            Two = 2,
            BestSpeed = 1,
            One = 1,
            NoCompression = 0
        }

        /// <summary>
        /// The values match zlib's Z_* return codes, so native results can be cast straight to this
        /// enum.
        /// </summary>
        public enum ReturnCode
        {
            DataError = -3,
            VersionError = -6,
            BufError = -5,
            MemError = -4,
            StreamError = -2,
            ErrNo = -1,
            NeedDict = 2,
            StreamEnd = 1,
            OK = 0
        }

        /// <summary>
        /// Runs once per AppDomain. Calling Close does not make it run again.
        /// </summary>
        static ZLib()
        {
            CrtDll.Initialize();
        }

        public static void Close()
        {
            CrtDll.Terminate();
        }

        public static ReturnCode Compress(byte[] dest, ref int pDestLength, byte[] src, int srcLength)
        {
            return Compress2(dest, ref pDestLength, src, srcLength, Level.Default);
        }

        public static int GetMinimalLengthForCompressedBuffer(int lengthOfBufferToCompress)
        {
            // Gives about 1.1 times the input length plus 12. For 100 bytes, 100 * -1.1 truncates
            // toward zero to -110, so the result is 12 + 110 = 122. For 0 bytes it gives 12.
            return 12 - (int) (lengthOfBufferToCompress * -1.1);
        }
    }
}
