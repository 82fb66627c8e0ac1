/*
 * Splits ints and shorts into their 16-bit or 8-bit halves, as the Win32 LOWORD, HIWORD, LOBYTE
 * and HIBYTE macros do.
 */
using Color = System.Drawing.Color;

namespace Calbelia.OS
{
    public class Utils
    {
        #region Functions d'extraction

        #region LOWORD
        public static short LOWORD(int i)
        {
            return ((short)(i));
        }
        #endregion

        #region HIWORD
        /// <summary>
        /// Example: 0x12345678 gives 0x1234 here and 0x5678 from LOWORD; the mask after the shift
        /// drops the sign bits a negative int copies down.
        /// </summary>
        public static short HIWORD(int i)
        {
            return ((short)(((i >> 16) &
              0xffff)));
        }
        #endregion

        #region HIBYTE
        public static byte HIBYTE(short w)
        {
            return ((byte)((((ushort)(w)) >> 8) & 0xFF));
        }
        #endregion

        #region LOBYTE
        public static byte LOBYTE(short w)
        {
            return ((byte)(w));
        }
        #endregion

        #endregion
    }
}
