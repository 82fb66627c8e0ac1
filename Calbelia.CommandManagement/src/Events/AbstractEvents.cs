/*
 * Base of the event enumerations; it hands each event name to TypeSafeEnum.
 */
namespace Calbelia.CommandManagement.Events
{
    public abstract class AbstractEvents : TypeSafeEnum
    {
        protected AbstractEvents (string eventName) :
            base (eventName)
        {
        }
    }
}
