/*
 * Adds SelectedIndexChanged to the control events; ListBoxEvents and ListViewEvents pass the same
 * name string with their own types.
 */
namespace Calbelia.CommandManagement.Events
{
    public class TabControlEvents : ControlEvents
    {
        protected TabControlEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static TabControlEvents SelectedIndexChanged { get { return GetValue (SELECTED_INDEX_CHANGED, typeof(TabControlEvents)) as TabControlEvents; } }

        private static string SELECTED_INDEX_CHANGED = "SelectedIndexChanged";
    }
}
