namespace Calbelia.Timers {
  /// <summary>
  /// Container for a method callback invoked on a timer.
  /// </summary>
  public interface ITime {

    /// <summary>
    /// Sets and gets the high-frequency based timer tick count.
    /// </summary>
    int CurrentTime { 
      // An int tick count wraps when it overflows, so compare differences of readings rather than
      // absolute values.
      get; 
      set; 
    }

    /// <summary>
    /// The number of ticks per second.
    /// </summary>
    int TicksPerSecond { 
      // For example, at 1000 ticks per second ConvertToSeconds(2500) gives 2.5.
      get; 
    }

    /// <summary>
    /// Converts platform specific ticks to seconds.
    /// </summary>
    /// <param name="ticks">Number of ticks to convert</param>
    /// <returns>Time in seconds</returns>
    double ConvertToSeconds(int ticks);
    /// <summary>
    /// Takes milliseconds, not ticks, unlike the other members.
    /// </summary>
    void Sleep(int delayInMilliseconds);

  }

}
