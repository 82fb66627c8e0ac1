/*
 * Holds the single DropDown event value, derived straight from AbstractEvents and looked up by
 * name and this type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ToolBarEvents : AbstractEvents
    {
        protected ToolBarEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ToolBarEvents DropDown { get { return GetValue (DROP_DOWN, typeof(ToolBarEvents)) as ToolBarEvents; } }

        private static string DROP_DOWN = "DropDown";
    }
}
