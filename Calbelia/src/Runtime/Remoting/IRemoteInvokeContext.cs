using System;
namespace Calbelia.Runtime.Remoting {

  /// <summary>
  /// Information sent to observers concerning the method invocation on a particular
  /// object.
  /// </summary>
  public interface IRemoteInvokeContext {

    /// <summary>
    /// Gets the syncronization object.
    /// </summary>
    object SyncRoot {
      // Lock this object before reading or writing Args and Data, since the context is shared
      // across all invoked targets.
      get;
    }

    /// <summary>
    /// Gets the number of targets to be invoked.
    /// </summary>
    int Targets { 
      // Number of targets the call goes to; a pre-invoke callback that returns false aborts the
      // call for all of them.
      get; 
    }

    /// <summary>
    /// Sets or gets the event arguments associated with the invocation.
    /// </summary>
    EventArgs Args { 
      get; 
      set;  
    }

    /// <summary>
    /// Sets or gets the general user configurable data associated with the 
    /// method invocation.
    /// </summary>
    object Data { 
      get; 
      set; 
    }
  }
}
