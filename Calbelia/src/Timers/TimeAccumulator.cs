/*
 * Adds up elapsed time per string id: Start records the current time and Stop adds the time since
 * then to that id's total. Both tables and the time source are static, so every instance shares
 * them and each constructor replaces the clock used by all. Totals are in ticks of one
 * millisecond.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Timers
{
    public class TimeAccumulator
    {
        private const int TickCountPerMilliSecond = 1;
        private const int TickCountPerSecond      = 1000 * TimeAccumulator.TickCountPerMilliSecond;

        private static ITime time_;

        private static Hashtable m_lasStartDate;
        private static Hashtable m_timeAccumulation;
        static TimeAccumulator()
        {
            m_lasStartDate      = new Hashtable();
            m_timeAccumulation  = new Hashtable();
        }

        public TimeAccumulator() : this(new Time())
        {
        }

        public TimeAccumulator(ITime time)
        {
            time_ = time;
        }

        /// <summary>
        /// Clears the shared tables, so totals from every instance are lost.
        /// </summary>
        public void Clear()
        {
            m_lasStartDate.Clear();
            m_timeAccumulation.Clear();
        }

        // one identifier per elapsed time
        public void Start(string id)
        {
            // Calling Start again before Stop overwrites the earlier start time.
            m_lasStartDate[id] = time_.CurrentTime;
        }

        public void Stop(string id)
        {
            // Stop without a preceding Start throws ApplicationException; since Stop removes the
            // start time, two Stops in a row also throw.
            Require.IsNotNull(m_lasStartDate[id], "", @"No Start related to this Stop", typeof(ApplicationException));

            // Convert.ToInt32(null) is 0, so the first Stop starts from zero. Example: Start at
            // 1000 and Stop at 1300 stores 300; Start at 2000 and Stop at 2050 raises it to 350.
            m_timeAccumulation[id] = Convert.ToInt32(m_timeAccumulation[id]) + (time_.CurrentTime - Convert.ToInt32(m_lasStartDate[id]));

            m_lasStartDate.Remove(id);
        }

        public Int32 this[string id]
        {
            get
            {
                // -1 marks an id that has never been stopped.
                if (m_timeAccumulation[id] == null) return -1;

                return Convert.ToInt32(m_timeAccumulation[id]);
            }
        }

        public double ConvertToSeconds(Int32 ticks)
        {
            // With 1000 ticks per second, 2500 ticks give 2.5.
            return (double)ticks / TimeAccumulator.TickCountPerSecond;
        }
    }
}
