/*
 * Adds SelectedIndexChanged to ControlEvents; ListViewEvents and TabControlEvents pass the same
 * name string, each with its own type argument.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ListBoxEvents : ControlEvents
    {
        protected ListBoxEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ListBoxEvents SelectedIndexChanged { get { return GetValue (SELECTED_INDEX_CHANGED, typeof(ListBoxEvents)) as ListBoxEvents; } }

        private static string SELECTED_INDEX_CHANGED = "SelectedIndexChanged";
    }
}
