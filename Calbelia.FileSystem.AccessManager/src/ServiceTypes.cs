/*
 * Returns a new LocalServiceType keyed on IEngine each time the property is read.
 */
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.FileSystem.AccessManager
{
	public class ServiceTypes
	{
		public static IServiceType AccessManagerEngine
		{
			get { return new LocalServiceType(typeof(Calbelia.FileSystem.AccessManager.IEngine)); }
		}
	}
}
