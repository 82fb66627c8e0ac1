/*
 * SelectionChanged, VScroll and HScroll values on top of ControlEvents, each resolved through
 * GetValue with its name and typeof(RichTextBoxEvents).
 */
namespace Calbelia.CommandManagement.Events
{
    public class RichTextBoxEvents : ControlEvents
    {
        protected RichTextBoxEvents (string eventName) : 
            base (eventName)
        {
        }


        /// <summary>
        /// Because of the as cast, a null here means GetValue returned something that is not a
        /// RichTextBoxEvents.
        /// </summary>
        public static RichTextBoxEvents SelectionChanged { get { return GetValue (SELECTION_CHANGED, typeof(RichTextBoxEvents)) as RichTextBoxEvents; } }

        public static RichTextBoxEvents VScroll { get { return GetValue (VSCROLL, typeof(RichTextBoxEvents)) as RichTextBoxEvents; } }

        public static RichTextBoxEvents HScroll { get { return GetValue (HSCROLL, typeof(RichTextBoxEvents)) as RichTextBoxEvents; } }

        private static string SELECTION_CHANGED = "SelectionChanged";
        private static string VSCROLL = "VScroll";
        private static string HSCROLL = "HScroll";
    }
}
