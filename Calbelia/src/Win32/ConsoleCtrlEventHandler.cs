/*
 * Handles a console control event passed as a Constants.ConsoleCtrlEvent value.
 */
namespace Calbelia.Win32 {

  public delegate void ConsoleCtrlEventHandler(Constants.ConsoleCtrlEvent ctrlEvent);
}
