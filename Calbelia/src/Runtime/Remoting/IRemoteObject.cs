/*
 * Exposes a remote object's own reference and hash code through calls.
 */
namespace Calbelia.Runtime.Remoting {

  public interface IRemoteObject {
    object GetRemoteThis();
    int GetRemoteHashCode();
  }

}
