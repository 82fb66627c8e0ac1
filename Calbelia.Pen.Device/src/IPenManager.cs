/*
 * Declares the enumerable set of pens the engine knows. It offers lookup by id, the pens last
 * downloaded from, synchronized and undocked, and counts for all pens and for Bluetooth pens. It
 * can start a synchronization and raises NewPen.
 */
using System.Collections;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
  public enum PenManagerEvent
  {
    NewPen = PenEvents.PenManager,
  }

  public interface IPenManager
    : IEventSender, IEnumerable
  {
    IEngine Engine { get; }

    IPen GetPen(string id);

    IPen LastDownloadedDocumentPen { get; }
    IPen LastSynchronizedPen { get; }
    IPen LastUndockedPen { get; }

    int ConnectedPenCount { get; }
    int ConnectedBluetoothPenCount { get; }
    int DockedPenCount { get; }
    int DockedBluetoothPenCount { get; }
    int PenCount { get; }
    int BluetoothPenCount { get; }
    bool IsSynchronizable { get; }
    void Synchronize();
  }
}
