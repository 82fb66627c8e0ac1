/*
 * Declares the Idle event value, fetched by name and type from GetValue and cast with as, which
 * gives null on a type mismatch.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ApplicationEvents : AbstractEvents
    {
        protected ApplicationEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ApplicationEvents Idle { get { return GetValue (IDLE, typeof(ApplicationEvents)) as ApplicationEvents; } }

        private static string IDLE = "Idle";
    }
}
