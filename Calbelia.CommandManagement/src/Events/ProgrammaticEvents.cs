/*
 * Holds the single Call event value, looked up under the name Call together with the
 * ProgrammaticEvents type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ProgrammaticEvents : AbstractEvents
    {
        protected ProgrammaticEvents (string eventName ) : 
            base (eventName)
        {
        }

        public static ProgrammaticEvents Call { get { return GetValue (CALL, typeof(ProgrammaticEvents)) as ProgrammaticEvents; } }

        private static string CALL = "Call";
    }
}
