/*
 * List view event values, a selection change plus the before and after label-edit pair, each
 * fetched by name together with typeof(ListViewEvents) and cast with as.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ListViewEvents : ControlEvents
    {
        protected ListViewEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static ListViewEvents SelectedIndexChanged { get { return GetValue (SELECTED_INDEX_CHANGED, typeof(ListViewEvents)) as ListViewEvents; } }

        /// <summary>
        /// BeforeLabelEdit and AfterLabelEdit share their name strings with TreeViewEvents; only
        /// the type argument differs.
        /// </summary>
        public static ListViewEvents BeforeLabelEdit { get { return GetValue (BEFORE_LABEL_EDIT, typeof(ListViewEvents)) as ListViewEvents; } }

        public static ListViewEvents AfterLabelEdit { get { return GetValue (AFTER_LABEL_EDIT, typeof(ListViewEvents)) as ListViewEvents; } }

        private static string SELECTED_INDEX_CHANGED = "SelectedIndexChanged";
        private static string BEFORE_LABEL_EDIT = "BeforeLabelEdit";
        private static string AFTER_LABEL_EDIT = "AfterLabelEdit";
    }
}
