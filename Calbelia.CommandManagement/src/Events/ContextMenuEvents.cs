/*
 * Adds Popup to the control events, looked up under the name Popup together with the
 * ContextMenuEvents type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ContextMenuEvents : ControlEvents
    {
        protected ContextMenuEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ContextMenuEvents Popup { get { return GetValue (POPUP, typeof(ContextMenuEvents)) as ContextMenuEvents; } }

        private static string POPUP = "Popup";
    }
}
