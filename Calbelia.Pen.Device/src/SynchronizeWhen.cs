/*
 * Names when synchronization runs: ask first, at once silently or verbosely, or later.
 */
using Calbelia.Pen;


namespace Calbelia.Pen.Device
{
  public enum SynchronizeWhen
  {
    Ask,
    ImmediateSilent,
    Later,
    ImmediateVerbose,
  }
}
