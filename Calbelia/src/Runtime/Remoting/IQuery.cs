/*
 * A query answered by Accept or Deny; Accepted and Denied report the answer.
 */
namespace Calbelia.Runtime.Remoting {

  public interface IQuery {
    void Accept();
    void Deny();

    bool Accepted { 
      get; 
    }
    bool Denied { 
      get; 
    }
  }

}
