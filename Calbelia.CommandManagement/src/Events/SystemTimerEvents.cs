/*
 * Holds the single Elapsed event value, derived from AbstractEvents and separate in type from
 * FormsTimerEvents.Tick.
 */
namespace Calbelia.CommandManagement.Events
{
    public class SystemTimerEvents : AbstractEvents
    {
        protected SystemTimerEvents (string eventName ) : 
            base (eventName)
        {
        }

        public static SystemTimerEvents Elapsed { get { return GetValue (ELAPSED, typeof(SystemTimerEvents)) as SystemTimerEvents; } }

        private static string ELAPSED = "Elapsed";
    }
}
