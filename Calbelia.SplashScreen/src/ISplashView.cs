/*
 * Contract for a splash window: a topmost flag, showing, displaying a picture and text, and
 * shutting down.
 */
using System.Drawing;

namespace Calbelia.SplashScreen
{
    public interface ISplashView
    {
        bool TopMost { get; set; }
        void Show();
        void DisplayPicture(Image picture);
        void DisplayText(string text);
        void Kill();
    }
}
