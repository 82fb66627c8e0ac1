using System;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Configuration.ApplicationSettings
{
	/// <summary>
	/// Client side entry point to the settings engine.
	/// </summary>
	public class SettingsEngine
	{
		/// <summary>
		/// Does not start the engine: onObject gets it as sender once a server publishes it.
		/// </summary>
		public static Client.Connection Get(EventHandler onObject)
		{
			return Client.GetObject(ServiceTypes.SettingsEngine, onObject);
		}
	}
}
