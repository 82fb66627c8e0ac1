/*
 * Form event values Activated, Closed, Closing and Load, layered on ControlEvents so the control
 * events are reachable through this type as well.
 */
namespace Calbelia.CommandManagement.Events
{
    public class FormEvents : ControlEvents
    {
        protected FormEvents (string eventName) : 
            base (eventName)
        {
        }


        /// <summary>
        /// Each getter casts the GetValue result with as, so a value of another type comes back
        /// null rather than throwing.
        /// </summary>
        public static FormEvents Activated { get { return GetValue (ACTIVATED, typeof (FormEvents)) as FormEvents; } }

        public static FormEvents Closed { get { return GetValue (CLOSED, typeof (FormEvents)) as FormEvents; } }

        public static FormEvents Closing { get { return GetValue (CLOSING, typeof (FormEvents)) as FormEvents; } }

        public static FormEvents Load { get { return GetValue (LOAD, typeof (FormEvents)) as FormEvents; } }

        private static string ACTIVATED = "Activated";
        private static string CLOSED = "Closed";
        private static string CLOSING = "Closing";
        private static string LOAD = "Load";
    }
}
