/*
 * Adds no events; only the inherited ControlEvents values apply.
 */
namespace Calbelia.CommandManagement.Events
{
    public class PanelEvents : ControlEvents
    {
        protected PanelEvents (string eventName ) : 
            base (eventName)
        {
        }
    }
}
