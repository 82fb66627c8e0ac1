/*
 * AfterSelect, BeforeLabelEdit and AfterLabelEdit layered on ControlEvents; each getter calls
 * GetValue on every access and casts with as.
 */
namespace Calbelia.CommandManagement.Events
{
    public class TreeViewEvents : ControlEvents
    {
        protected TreeViewEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static TreeViewEvents AfterSelect { get { return GetValue (AFTER_SELECT, typeof(TreeViewEvents)) as TreeViewEvents; } }

        /// <summary>
        /// The label-edit names repeat those in ListViewEvents; the typeof argument is the only
        /// difference.
        /// </summary>
        public static TreeViewEvents BeforeLabelEdit { get { return GetValue (BEFORE_LABEL_EDIT, typeof(TreeViewEvents)) as TreeViewEvents; } }

        public static TreeViewEvents AfterLabelEdit { get { return GetValue (AFTER_LABEL_EDIT, typeof(TreeViewEvents)) as TreeViewEvents; } }

        private static string AFTER_SELECT = "AfterSelect";
        private static string BEFORE_LABEL_EDIT = "BeforeLabelEdit";
        private static string AFTER_LABEL_EDIT = "AfterLabelEdit";
    }
}
