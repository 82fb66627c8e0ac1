/*
 * Platform-invoke declarations for the two enhanced-metafile calls Clipboard uses to give the
 * system its own copy of a metafile.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.OS
{
    public class Gdi32
    {
        #region Metafiles

        #region CopyEnhMetaFile
        /// <summary>
        /// A zero second argument makes the copy memory-based rather than written to a file.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CopyEnhMetaFile")]
        public static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNull);
        #endregion

        #region DeleteEnhMetaFile
        [DllImport("gdi32.dll", EntryPoint = "DeleteEnhMetaFile")]
        public static extern bool DeleteEnhMetaFile(IntPtr hemf);
        #endregion

        #endregion
    }
}
