/*
 * Click, DoubleClick, MouseDown, MouseMove and MouseUp values derived straight from
 * AbstractEvents, so they form a separate type from the ControlEvents values that use the same
 * names.
 */
namespace Calbelia.CommandManagement.Events
{
    public class NotifyIconEvents : AbstractEvents
    {
        protected NotifyIconEvents (string eventName ) : 
            base (eventName)
        {
        }


        /// <summary>
        /// Each getter fetches by name with typeof(NotifyIconEvents) and casts with as; a result of
        /// any other type gives null.
        /// </summary>
        public static NotifyIconEvents Click { get { return GetValue (CLICK, typeof(NotifyIconEvents)) as NotifyIconEvents; } }

        public static NotifyIconEvents DoubleClick { get { return GetValue (DOUBLE_CLICK, typeof(NotifyIconEvents)) as NotifyIconEvents; } }

        public static NotifyIconEvents MouseDown { get { return GetValue (MOUSE_DOWN, typeof(NotifyIconEvents)) as NotifyIconEvents; } }

        public static NotifyIconEvents MouseMove { get { return GetValue (MOUSE_MOVE, typeof(NotifyIconEvents)) as NotifyIconEvents; } }

        public static NotifyIconEvents MouseUp { get { return GetValue (MOUSE_UP, typeof(NotifyIconEvents)) as NotifyIconEvents; } }

        /// <summary>
        /// These strings match those in ControlEvents; only the type argument passed with them
        /// differs.
        /// </summary>
        private static string CLICK = "Click";
        private static string DOUBLE_CLICK = "DoubleClick";
        private static string MOUSE_DOWN = "MouseDown";
        private static string MOUSE_MOVE = "MouseMove";
        private static string MOUSE_UP = "MouseUp";
    }
}
