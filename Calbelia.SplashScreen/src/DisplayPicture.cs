/*
 * Declares an internal delegate type that takes one Image and returns nothing.
 */
using System.Drawing;

namespace Calbelia.SplashScreen
{
    internal delegate void DisplayPicture(Image picture);
}
