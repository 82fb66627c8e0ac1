/*
 * Adds Set and Wait calls, both returning bool, to IQuery.
 */
namespace Calbelia.Runtime.Remoting {
  public interface IAsyncQuery : IQuery {
    bool Set();
    bool Wait();
  }
}
