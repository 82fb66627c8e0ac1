/*
 * Public handler delegate that passes a sender object and a text string.
 */
namespace Calbelia.SplashScreen
{
    public delegate void DisplayTextEventHandler(object sender, string text);
}
