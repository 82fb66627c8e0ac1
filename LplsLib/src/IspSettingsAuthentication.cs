/*
 * Declares three authentication values, numbered 0 (NORMAL) to 2 (NONE).
 */
namespace LplsLib
{
    public enum IspSettingsAuthentication
    {
        NORMAL,
        SECURE,
        NONE
    }
}
