/*
 * Describes the synchronizer service as a local service type keyed by ISynchronizer.
 */
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.Ink.Download
{
  public class ServiceTypes
  {
    public static IServiceType Synchronizer
    {
      get
      {
        // Each read builds a new object, so separate reads never share one instance.
        return new LocalServiceType(typeof(ISynchronizer));
      }
    }
  }
}
