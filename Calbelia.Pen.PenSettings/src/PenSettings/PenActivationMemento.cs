/*
 * Holds pen activation settings as plain public fields that start null or false, with no
 * validation.
 */
namespace Calbelia.Pen.PenSettings
{
    public class PenActivationMemento
    {
        public string EplsUrl = null;

        public bool UseSsl = false;

        public bool UseAuthentication = false;
        public string UserName = null;
        public string Password = null;
    }
}
