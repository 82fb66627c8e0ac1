/*
 * The single event a synchronizer raises, valued at the Synchronizer base of SynchronizerEvents.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  public enum SynchronizerEvent
  {
    NewSynchronization = SynchronizerEvents.Synchronizer
  }
}
