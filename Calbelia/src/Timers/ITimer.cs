using System;

namespace Calbelia.Timers {
  
  public delegate void TimeEventHandler(
    object sender,
    TimeEventArgs args);

  /// <summary>
  /// Implementing object sends tick events at a given time interval.
  /// </summary>
  public interface ITimer : IDisposable {

    int Interval {
      get;
    }
 
    /// <summary>
    /// Interval reports the value last passed to Start.
    /// </summary>
    void Start(int intervalInMilliseconds);
    void Stop();

    /// <summary>
    /// Subscribers should detach before Dispose so the timer does not keep them alive.
    /// </summary>
    event TimeEventHandler Tick;
  }
}
