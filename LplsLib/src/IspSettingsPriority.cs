/*
 * Declares two priority values: PRIMARY is 0 and SECONDARY is 1.
 */
namespace LplsLib
{
    public enum IspSettingsPriority
    {
        PRIMARY,
        SECONDARY
    }
}
