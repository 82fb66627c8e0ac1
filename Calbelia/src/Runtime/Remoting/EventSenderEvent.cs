namespace Calbelia.Runtime.Remoting {

  /// <summary>
  /// Common specific events to internal remoting framework.
  /// </summary>
  public enum EventSenderEvent {
    /// <summary>
    /// Negative values keep these framework events apart from non-negative, user-defined event ids
    /// passed as int.
    /// </summary>
    Disposed         = -1,
    Disposing        = -2,
    Subscribe        = -3,
  }

}
