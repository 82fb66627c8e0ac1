/*
 * Declares an internal delegate type with no parameters and no return value.
 */
namespace Calbelia.SplashScreen
{
    internal delegate void Kill();
}
