/*
 * Adds Scroll to the control events; TrackBarEvents passes the same name string under its own
 * type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ScrollBarEvents : ControlEvents
    {
        protected ScrollBarEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ScrollBarEvents Scroll { get { return GetValue (SCROLL, typeof(ScrollBarEvents)) as ScrollBarEvents; } }

        private static string SCROLL = "Scroll";
    }
}
