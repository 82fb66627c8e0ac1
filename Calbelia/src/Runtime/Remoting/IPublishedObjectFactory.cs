using System;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Runtime.Remoting {

  /// <summary>
  /// Defines a common interface for performing a Marshal-by-reference live object lookup.
  /// </summary>
  public interface IPublishedObjectFactory {

    /// <param name="serviceType">Server type definition</param>
    MarshalByRefObject Create(IServiceType serviceType);
  }

}
