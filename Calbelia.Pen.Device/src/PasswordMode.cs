using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
  /// <summary>
  /// The password operation being requested.
  /// </summary>
  public enum PasswordMode
  {
    Authenticate,
    New,
    Change,
    Remove,

    // The names the dialog and PenServices use.
    Set = New,
    Unlock = Authenticate,
  }
}
