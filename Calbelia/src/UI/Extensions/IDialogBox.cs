/*
 * Declares a message dialog whose Show overloads, with or without an owner window, return a
 * DialogBoxResult; title, message, visibility and Yes button are exposed.
 */
using System.Windows.Forms;
using Win32 = Calbelia.Win32;

namespace Calbelia.UI.Extensions {
  public interface IDialogBox {
    bool Visible { get; set; }
    string Title { get; set; }
    string Message { get; set; }
    string Name { get; set; }
    Button Yes { get; }
    DialogBoxResult Show(IWin32Window owner, string text, string caption, DialogBoxButtons buttons);
    DialogBoxResult Show(string text, string caption, DialogBoxButtons buttons);
    void Dispose();
  }

}
