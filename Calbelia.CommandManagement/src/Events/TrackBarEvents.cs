/*
 * Adds Scroll to the control events; ScrollBarEvents passes the same name string under its own
 * type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class TrackBarEvents : ControlEvents
    {
        protected TrackBarEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static TrackBarEvents Scroll { get { return GetValue (SCROLL, typeof(TrackBarEvents)) as TrackBarEvents; } }

        private static string SCROLL = "Scroll";
    }
}
