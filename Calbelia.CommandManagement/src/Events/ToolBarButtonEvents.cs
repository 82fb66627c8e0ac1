/*
 * Its Click is a type of its own, distinct from ControlEvents.Click and MenuItemEvents.Click,
 * though all of them pass the name Click.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ToolBarButtonEvents : AbstractEvents 
    {
        protected ToolBarButtonEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ToolBarButtonEvents Click { get { return GetValue (CLICK, typeof(ToolBarButtonEvents)) as ToolBarButtonEvents; } }

        private static string CLICK = "Click";
    }
}
