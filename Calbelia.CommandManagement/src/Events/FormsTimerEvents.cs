/*
 * Holds the single Tick event value, derived straight from AbstractEvents rather than
 * ControlEvents.
 */
namespace Calbelia.CommandManagement.Events
{
    public class FormsTimerEvents : AbstractEvents
    {
        protected FormsTimerEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static FormsTimerEvents Tick { get { return GetValue (TICK, typeof(FormsTimerEvents)) as FormsTimerEvents; } }

        private static string TICK = "Tick";
    }
}
