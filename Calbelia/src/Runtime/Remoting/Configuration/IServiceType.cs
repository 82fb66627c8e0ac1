using System;

namespace Calbelia.Runtime.Remoting.Configuration {
  /// <summary>
  /// Defines a remote server type.
  /// </summary>
  public interface IServiceType {

    /// <summary>
    /// Gets the type descriptor.
    /// </summary>
    Type Type {
      get;
    }

    /// <summary>
    /// Gets the server and type name.
    /// </summary>
    string TypeName {
      get;
    }

    /// <summary>
    /// Gets the services revision identifier.
    /// </summary>
    int Revision {
      get;
    }

    /// <summary>
    /// Gets the server Uri.
    /// </summary>
    string Uri {
      // Uri and Url are separate members, so check which one a caller needs; ServerId is
      // documented as the path part.
      get;
    }

    /// <summary>
    /// Gets the server Uri.
    /// </summary>
    string Url {
      get;
    }

    /// <summary>
    /// Gets the ServerID (UriFormat.Path).
    /// </summary>
    string ServerId {
      get;
    }

    /// <summary>
    /// Gets the service CodeBase.
    /// </summary>
    string CodeBase {
      get;
    }

    /// <summary>
    /// Determines if the service is registered.
    /// </summary>
    bool Registered {
      // Registration and publishing are separate steps: RegisterServer records the codeBase, while
      // Publish exposes the service on a channel.
      get;
    }

    /// <summary>
    /// Registers the server settings.
    /// </summary>
    /// <param name="codeBase">New service location.</param>
    void RegisterServer(string codeBase);

    /// <summary>
    /// Unregisters the server settings.
    /// </summary>
    void UnregisterServer();

    /// <summary>
    /// Unregisters the server settings.
    /// </summary>
    void Unregister();
    /// <summary>
    /// Unpublish reverses Publish for the channel given earlier.
    /// </summary>
    void Publish(string channelUrl);
    void Unpublish();
  }
}
