/*
 * Enumerates four states, numbered 0 to 3 in declaration order.
 */
namespace Evmetix.Lorretro.DockingEngine
{
    public enum MmiState
    {
        MMI_PEN_CONTROLLED,
        MMI_SENDING,
        MMI_SUCCEEDED,
        MMI_FAILED
    }
}
