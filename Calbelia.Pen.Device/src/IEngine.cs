/*
 * Declares the engine's surface: its pen manager and synchronizer, the transfer and
 * synchronize-when modes, PGC folder watching and EPLS redirection settings. EngineEvent names the
 * mode-change and docking notifications it sends as an event sender.
 */
using System.Globalization;
using Calbelia.Globalization;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Pen.Device.Phal;

namespace Calbelia.Pen.Device
{
  public enum EngineEvent
  {
    /// <summary>
    /// The aliases below share these values, so a switch cannot list a name and its alias as
    /// separate cases.
    /// </summary>
    TransferModeChange,
    SynchronizeWhenChange,
    PenDocked,
    PenUndocked,
    UnsupportedPenDocked,
    UnsupportedPenUndocked,

    // The names the engine raises them under.
    TransferModeChanged = TransferModeChange,
    SynchronizeWhenChanged = SynchronizeWhenChange,
  }

  public interface IEngine
    : IEventSender
  {
    IPenManager PenManager { get; }
    ISynchronizer Synchronizer { get; }
    bool LocalServiceEnabled { get; }
    bool NetworkServiceEnabled { get; }
    TransferMode TransferMode { get; set; }
    SynchronizeWhen SynchronizeWhen { get; set; }
    int DenySuspendBatteryLevel { get; set; }
    string GetTransactionLogTitle(CultureInfo culture);
    bool IsActiveSession();
    void Exit();

    /// <summary>
    /// Sets watching, the folder and the delete-after-import flag in one call; the matching
    /// properties are read-only, so on this interface this call is the only way to change them.
    /// </summary>
    void EnablePgcWatching(bool enable, string folder, bool deleteAfterImport);
    bool HasPgcSupport { get; }
    bool DeletePgcFileAfterImport { get; }
    bool PgcWatching { get; }
    string PgcFolder { get; }

    // Epls redirection
    bool EnableEplsRedirection { get; set; }
    string EplsHost { get; set; }

    /// <summary>
    /// Write-only: nothing on this interface reads it back.
    /// </summary>
    bool UseEpls1xActivation { set; }
  }
}
