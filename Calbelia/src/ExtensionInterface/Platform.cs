/*
 * Holds one static AdapterManager per application domain, exposed as IAdapterManager.
 */
namespace Calbelia.ExtensionInterface
{
	public class Platform
	{
		private static AdapterManager	m_adapterManager = new AdapterManager();

		public static IAdapterManager AdapterManager
		{
			get
			{
				return m_adapterManager;
			}
		}
	}
}
