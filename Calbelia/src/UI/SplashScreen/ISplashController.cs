/*
 * Splash control with write-only picture and text, plus Show and Kill.
 */
using System.Drawing;

namespace Calbelia.UI.SplashScreen {
  public interface ISplashController {
    bool TopMost { get; set; }
    Image Picture { set; }
    string Text { set; }
    void Show();
    void Kill();
  }

}
