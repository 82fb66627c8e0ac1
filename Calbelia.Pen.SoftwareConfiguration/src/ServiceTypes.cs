using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Static class used to provide service type configurations.
	/// </summary>
	public class ServiceTypes
	{
		/// <summary>
		/// Gets an instance of a service type that represents the software configuration engine.
		/// </summary>
		public static IServiceType Engine
		{
			// A new service type object is returned on every read, so callers never share or alter
			// one instance.
			get { return new LocalServiceType(typeof (IEngine)); }
		}
	}
}
