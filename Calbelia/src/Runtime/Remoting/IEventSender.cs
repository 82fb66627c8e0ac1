using System;

namespace Calbelia.Runtime.Remoting {

  /// <summary>
  /// Common interface for all published event senders.
  /// </summary>
  public interface IEventSender : IRemoteObject {

    /// <summary>
    ///   Determines if the object has the published event.
    /// </summary>
    /// <param name="id">Event identifier</param>
    /// <returns>True of event is set, otherwise false.</returns>
    bool HasEvent(int id);

    /// <summary>
    ///   Determines if the object has the published event.
    /// </summary>
    /// <param name="id">Event identifier</param>
    /// <param name="handler">Handler to test.</param>
    /// <returns>True of event is set, otherwise false.</returns>
    bool HasEvent(int id, Delegates.RemoteEvent handler);

    /// <summary>
    ///   Adds a new event.
    /// </summary>
    /// <param name="id">Event identifier</param>
    /// <param name="handler">Handler to be invoked.</param>
    /// <exception cref="InvalidOperationException">Event does not exist</exception>
    void AddEvent(int id, Delegates.RemoteEvent handler);

    /// <summary>
    ///   Removes a new event.
    /// </summary>
    /// <param name="id">Event identifier</param>
    /// <param name="handler">Handler to be invoked.</param>
    /// <exception cref="InvalidOperationException">Event does not exist</exception>
    void RemoveEvent(int id, Delegates.RemoteEvent handler);

    /// <summary>
    /// Formats an event as an integer into a string.
    /// </summary>
    /// <param name="id">Event identifier</param>
    /// <returns>Formatted string</returns>
    string FormatEvent(int id);

    /// <summary>
    ///   Adds a new event.
    /// </summary>
    /// <param name="handler">Event handler that will be invoked.</param>
    /// <exception cref="InvalidOperationException">Event does not exist</exception>
    void Subscribe(Delegates.RemoteEvent handler);
    /// <summary>
    /// Unlike Subscribe, this registers the handler for one event id only.
    /// </summary>
    void SubscribeEvent (int id, Delegates.RemoteEvent handler);

    /// <summary>
    ///   Gets the remote process identifier.
    /// </summary>
    int ProcessId {
        // Identifies the process that owns the remote object, so callers can tell whether the
        // sender lives in another process.
        get;
    }

    /// <summary>
    ///   Gets a value indicating whether this object is being disposed.
    /// </summary>
    bool Disposing {
        // Handlers can check this to stop calling back into a sender that is shutting down, before
        // it raises Disposed.
        get;
    }

  }

}
