/*
 * Declares an internal delegate type that takes one text string and returns nothing.
 */
namespace Calbelia.SplashScreen
{
    internal delegate void DisplayText(string text);
}
