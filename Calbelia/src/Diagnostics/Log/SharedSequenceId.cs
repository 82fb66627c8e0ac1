/*
 * The static constructor creates a named shared-memory block sized for one long (8 bytes). Start
 * has an empty body, so calling it only makes the runtime run that constructor first.
 */
namespace Calbelia.Diagnostics.Log
{
    using System.Runtime.InteropServices;

    using Calbelia.Win32;

    public sealed class SharedSequenceId
    {
        #region Public Static Methods

        public static void Start()
        {

        }

        #endregion

        #region Private Static Fields

        private static SharedMemory m_sharedMemory;

        #endregion

        #region Static Constructors

        static SharedSequenceId()
        {
            m_sharedMemory = new SharedMemory("{D100B06D-7557-4705-A55C-113F63565EC6}", 
                Marshal.SizeOf(typeof(long)));
        }

        #endregion
    }
}
