/*
 * Adds no events; only the inherited ControlEvents values apply.
 */
namespace Calbelia.CommandManagement.Events
{
    public class TextBoxBaseEvents : ControlEvents
    {
        protected TextBoxBaseEvents (string eventName ) : 
            base (eventName)
        {
        }
    }
}
