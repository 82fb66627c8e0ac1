/*
 * Supplies the service type that LogEngine passes to the remoting client.
 */
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Diagnostics.Log
{
	public class ServiceTypes {

		static public IServiceType LogEngine {
			get {
				// Builds a new LocalServiceType for IEngine on every read.
				return new LocalServiceType(typeof(Calbelia.Diagnostics.Log.IEngine));
			}
		}

	}
}
