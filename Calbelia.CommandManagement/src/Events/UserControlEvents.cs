/*
 * Adds no events; it exposes only what ControlEvents declares.
 */
namespace Calbelia.CommandManagement.Events
{
    public class UserControlEvents : ControlEvents
    {
        protected UserControlEvents (string eventName ) : 
            base (eventName)
        {
        }
    }
}
