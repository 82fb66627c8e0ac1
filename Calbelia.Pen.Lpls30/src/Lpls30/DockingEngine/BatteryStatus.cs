/*
 * Wraps a library battery-status object so callers see it through the shared IBatteryStatus
 * interface. Each property reads the wrapped object at the moment it is called and keeps no copy.
 */
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class BatteryStatus : IBatteryStatus {
        /// <summary>
        /// Set only by the constructor and never replaced, so every reading comes from the same
        /// library object.
        /// </summary>
        private Evmetix.Lpls30.DockingEngine.IBatteryStatus m_lplsObject;
        public BatteryStatus(Evmetix.Lpls30.DockingEngine.IBatteryStatus lplsObject) { m_lplsObject = lplsObject; }

        public int RemainingCapacity => m_lplsObject.RemainingCapacity;
        public int RemainingWritingHours => m_lplsObject.RemainingWritingHours;
        public int RemainingWritingMinutes => m_lplsObject.RemainingWritingMinutes;
        public int RemainingIdleHours => m_lplsObject.RemainingIdleHours;
        public int RemainingIdleMinutes => m_lplsObject.RemainingIdleMinutes;
        public int BatteryMin => m_lplsObject.BatteryMin;
        public int BatteryMax => m_lplsObject.BatteryMax;
    }
}
