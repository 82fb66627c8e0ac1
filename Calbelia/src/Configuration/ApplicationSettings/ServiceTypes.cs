/*
 * Each read of SettingsEngine returns a new LocalServiceType describing IEngine.
 */
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Configuration.ApplicationSettings
{
	public class ServiceTypes
	{
		public static IServiceType SettingsEngine
		{
			get
			{
				return new LocalServiceType(typeof(IEngine));
			}
		}
	}
}
