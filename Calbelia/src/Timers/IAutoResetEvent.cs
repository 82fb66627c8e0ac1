/*
 * Matches the public members of AutoResetEvent, including those it inherits from
 * MarshalByRefObject, so an event can be passed around through an interface.
 */
using System;
using System.Runtime.Remoting;

namespace Calbelia.Timers {
  /// <summary>
  /// Scheduled asynchronous method invocation.
  /// </summary>
  public interface IAutoResetEvent {

    IntPtr Handle { 
      get; 
    }

    void Close();
    ObjRef CreateObjRef(Type requestedType);
    object GetLifetimeService();
    object InitializeLifetimeService();
    bool Reset();
    bool Set();
    bool WaitOne();
    /// <summary>
    /// Both exitContext overloads take the same timeout, as milliseconds or as a TimeSpan.
    /// </summary>
    bool WaitOne(int millisecondsTimeout, bool exitContext);
    bool WaitOne(TimeSpan timeout, bool exitContext);
  }
}
