/*
 * Adds LinkClicked to the inherited control events, looked up by that name under the
 * LinkLabelEvents type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class LinkLabelEvents : ControlEvents
    {
        protected LinkLabelEvents (string eventName ) : 
            base (eventName)
        {
        }


        public static LinkLabelEvents LinkClicked { get { return GetValue (LINK_CLICKED, typeof(LinkLabelEvents)) as LinkLabelEvents; } }

        private static string LINK_CLICKED = "LinkClicked";
    }
}
