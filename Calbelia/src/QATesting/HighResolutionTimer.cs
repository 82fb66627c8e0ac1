/*
 * Measures elapsed time with the Windows performance counter: Ticks reads the raw counter,
 * TicksPerSecond reads its frequency, and ConvertToSeconds divides a tick count by that frequency.
 */
namespace Calbelia.QATesting
{
    #region Namespace Inclusions

    using System.Runtime.InteropServices;    

    #endregion

    public class HighResolutionTimer
    {
        #region DLL Definitions

        [DllImport("Kernel32.dll")]
        private static extern bool
            QueryPerformanceCounter(
                out long lpPerformanceCount);


        [DllImport("Kernel32.dll")]
        private static extern bool
            QueryPerformanceFrequency(
                out long lpFrequency);

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the difference between two readings is meaningful.
        /// </summary>
        public static long Ticks
        {
            get
            {
                long ticks;
                QueryPerformanceCounter(out ticks);
                return ticks;
            }
        }


        public static long TicksPerSecond
        {
            get
            {
                long ticksPerSecond;
                QueryPerformanceFrequency(out ticksPerSecond);
                return ticksPerSecond;
            }
        }


        /// <summary>
        /// The frequency is queried on every call; for example, 2,500,000 ticks at 10,000,000 ticks
        /// per second gives 0.25 seconds.
        /// </summary>
        public static double ConvertToSeconds(long ticks)
        {
            return (double)ticks / (double)TicksPerSecond;
        }

        #endregion
    }
}
