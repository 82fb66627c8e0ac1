/*
 * Holds a Click value derived from AbstractEvents, a different type from ControlEvents.Click
 * despite the same name.
 */
namespace Calbelia.CommandManagement.Events
{
    public class TextOptionEvents : AbstractEvents
    {
        protected TextOptionEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static TextOptionEvents Click { get { return GetValue (CLICK, typeof(TextOptionEvents)) as TextOptionEvents; } }

        private static string CLICK = "Click";
    }
}
