namespace Calbelia.Runtime.Remoting {
  /// <summary>
  /// This callback gives a remote object a chance to interrupt the method invocation processing.
  /// If the return value is false, the invocation will be aborted.  This will be sent to all
  /// targets.  This will always be on the server.
  /// </summary>
  public delegate bool RemotePreInvokeCallback(IRemoteInvokeContext context);

  /// <summary>
  /// This call back gives a remote object a chance to perform specific post invocation logic.
  /// This will always be run on the server.
  /// </summary>
  public delegate void RemotePostInvokeCallback(IRemoteInvokeContext context);

}
