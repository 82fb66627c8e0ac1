/*
 * Click and Select values derived from AbstractEvents, so MenuItemEvents.Click is a different type
 * from ControlEvents.Click although both pass the name Click.
 */
namespace Calbelia.CommandManagement.Events
{
    public class MenuItemEvents : AbstractEvents
    {
        protected MenuItemEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static MenuItemEvents Click { get { return GetValue (CLICK, typeof(MenuItemEvents)) as MenuItemEvents; } }

        public static MenuItemEvents Select { get { return GetValue (SELECT, typeof(MenuItemEvents)) as MenuItemEvents; } }

        private static string CLICK = "Click";
        private static string SELECT = "Select";
    }
}
