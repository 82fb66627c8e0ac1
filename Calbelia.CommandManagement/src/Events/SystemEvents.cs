/*
 * UserPreferenceChanged, SessionEnding and SessionEnded values derived straight from
 * AbstractEvents; each getter calls GetValue again on every access.
 */
namespace Calbelia.CommandManagement.Events
{
    public class SystemEvents : AbstractEvents
    {
        protected SystemEvents (string eventName ) : 
            base (eventName)
        {
        }

        public static SystemEvents UserPreferenceChanged { get { return GetValue (USER_PREFERENCE_CHANGED, typeof(SystemEvents)) as SystemEvents; } }

        /// <summary>
        /// SessionEnding and SessionEnded are two separate values with distinct name strings.
        /// </summary>
        public static SystemEvents SessionEnding { get { return GetValue (SESSION_ENDING, typeof(SystemEvents)) as SystemEvents; } }

        public static SystemEvents SessionEnded { get { return GetValue (SESSION_ENDED, typeof(SystemEvents)) as SystemEvents; } }

        private static string USER_PREFERENCE_CHANGED = "UserPreferenceChanged";
        private static string SESSION_ENDING = "SessionEnding";
        private static string SESSION_ENDED = "SessionEnded";
    }
}
