/*
 * Gathers mail clients into an ApplicationCollection of non-generic applications served by the
 * Mapi plug-in, with each client's Name as the id and its Caption as the description.
 */
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Mail;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class MachineConfiguration
	{
		public MachineConfiguration()
		{
			m_mapiClients = ApplicationCollection.Empty;
		}

		public void RegisterMapiClients(IMailClient[] mailClients)
		{
			// Two clients with the same Name trip Add's duplicate precondition. A second call adds
			// to the clients already registered.
			foreach(IMailClient client in mailClients)
			{
				Application application = new Application(client.Name, client.Caption, PlugInIds.Mapi, false);
				m_mapiClients.Add(application);
			}
		}

		public ApplicationCollection MapiClients
		{
			get
			{
				return m_mapiClients;
			}
		}

		private ApplicationCollection m_mapiClients;
	}
}
