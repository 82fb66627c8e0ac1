/*
 * Adds no events; the ControlEvents values are reachable through it.
 */
namespace Calbelia.CommandManagement.Events
{
    public class ButtonEvents : ControlEvents
    {
        protected ButtonEvents (string eventName ) : 
            base (eventName)
        {
        }
    }
}
