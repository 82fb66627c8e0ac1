/*
 * Builds ExportPreferences from four sources: the lists in MarketingExportPreferences, the
 * automation points in a PlugInRepository, the mail clients on the machine and the user's stored
 * choices. It then tells the plug-in platform which plug-in to enable for the email, to-do and
 * calendar actions. Applications are filled before actions, in a fixed order: marketing-listed
 * entries first, then the remaining automation points, then mail clients that have no automation
 * point of their own. Generic entries are then removed, and the user's choice is moved to index 0.
 * Enabling picks index 0 of each of the three actions, or disables an action whose list is empty.
 */
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns.Core.Runtime;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class ExportPreferencesManager
	{
		public ExportPreferencesManager()
		{}

		public MachineConfiguration GetMachineConfiguration()
		{
			// Each call builds a new configuration and reads MailHelper.MapiClients again.
			MachineConfiguration configuration = new MachineConfiguration();
			configuration.RegisterMapiClients(Calbelia.Mail.MailHelper.MapiClients);
			return configuration;
		}

		public ExportPreferences GetExportPreferences(IApplicationPlatform plugInsPlatform)
		{
			Require.IsNotNull(plugInsPlatform, "plugInsPlatform");

			// Creates new default inputs and passes them to the four-argument overload, which also
			// accepts caller-supplied instances.
			return GetExportPreferences(
				new MarketingExportPreferences(), GetMachineConfiguration(), new ExportConfiguration(), plugInsPlatform.PlugInRepository);
		}

		public ExportPreferences GetExportPreferences(MarketingExportPreferences marketingExportPreferences,
			MachineConfiguration machineConfiguration, ExportConfiguration exportConfiguration, PlugInRepository plugInRepository)
		{
			Require.IsNotNull(marketingExportPreferences, "marketingExportPreferences");
			Require.IsNotNull(machineConfiguration, "machineConfiguration");
			Require.IsNotNull(exportConfiguration, "exportConfiguration");
			Require.IsNotNull(plugInRepository, "plugInRepository");

			// Starts from a new ExportPreferences, so nothing from an earlier call carries over.
			ExportPreferences exportPreferences = new ExportPreferences();
			GetApplicationPreferences(marketingExportPreferences, machineConfiguration, exportConfiguration, plugInRepository, exportPreferences);
			GetActionPreferences(marketingExportPreferences, plugInRepository, exportPreferences);
			return exportPreferences;
		}

		public void EnableOnlyChoosenExportApplications(ExportPreferences exportPreferences, IApplicationPlatform plugInsPlatform)
		{
			Require.IsNotNull(exportPreferences, "exportPreferences");
			Require.IsNotNull(plugInsPlatform, "plugInsPlatform");

			// No call is made for any action other than these three.
			EnableOnlyChoosenExportApplicationForAction(ActionIds.CreateEmail, exportPreferences, plugInsPlatform);
			EnableOnlyChoosenExportApplicationForAction(ActionIds.CreateToDoEntry, exportPreferences, plugInsPlatform);
			EnableOnlyChoosenExportApplicationForAction(ActionIds.CreateCalendarEntry, exportPreferences, plugInsPlatform);
		}

		public void DemuxExportApplications(IApplicationPlatform plugInsPlatform)
		{
			Require.IsNotNull(plugInsPlatform, "plugInsPlatform");
			// Builds preferences from the current state and applies them in one call.
			DemuxExportApplications(GetExportPreferences(plugInsPlatform), plugInsPlatform);
		}

		public void DemuxExportApplications(ExportPreferences exportPreferences, IApplicationPlatform plugInsPlatform)
		{
			Require.IsNotNull(exportPreferences, "exportPreferences");
			Require.IsNotNull(plugInsPlatform, "plugInsPlatform");

			EnableOnlyChoosenExportApplications(exportPreferences, plugInsPlatform);
		}

		private void GetApplicationPreferences(MarketingExportPreferences marketingExportPreferences, MachineConfiguration machineConfiguration,
			ExportConfiguration exportConfiguration, PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			exportPreferences.Applications.Clear();
			// The order of these steps matters. Marketing entries go in first and take the front
			// positions. Mail clients are added after the generic-API step, carrying Generic
			// false, so RemoveGeneric keeps them. Adapting runs last, so it reorders the final
			// lists.
			ApplicationsAccessedThruASpecificAPI(marketingExportPreferences, plugInRepository, exportPreferences);
			ApplicationsAccessedThruAGenericAPI(marketingExportPreferences, machineConfiguration, plugInRepository, exportPreferences);
			RemoveGenericApplications(marketingExportPreferences, machineConfiguration, plugInRepository, exportPreferences);
			AdaptApplicationPreferences(exportConfiguration, exportPreferences);
		}

		private void ApplicationsAccessedThruASpecificAPI(MarketingExportPreferences marketingExportPreferences, PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			ValidateMarketingApplicationPreferences(marketingExportPreferences, plugInRepository, exportPreferences);
			AddExtraApplications(marketingExportPreferences, plugInRepository, exportPreferences);
		}

		private void ValidateMarketingApplicationPreferences(MarketingExportPreferences marketingExportPreferences,
			PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			foreach(string actionId in marketingExportPreferences.Applications.Actions)
			{
				foreach (string applicationId in marketingExportPreferences.Applications[actionId])
				{
					AutomationPointCollection existingAutomationPointsForApplication = plugInRepository.AutomationPointsForApplication(applicationId);
					if (existingAutomationPointsForApplication.Count != 0)
					{
						// Takes the description, plug-in and Generic flag from the first
						// automation point for the id. A marketing entry with no automation point
						// is dropped. A marketing list that names one id twice under the same
						// action trips Add's duplicate precondition.
						Application application = new Application(applicationId, existingAutomationPointsForApplication[0].ApplicationDescription, existingAutomationPointsForApplication[0].PlugInId, existingAutomationPointsForApplication[0].Generic);
						exportPreferences.Applications.Add(actionId, application);
					}
				}
			}
		}

		private void AddExtraApplications(MarketingExportPreferences marketingExportPreferences,
			PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			foreach(AutomationPoint automationPoint in plugInRepository.AllAutomationPoints)
			{
				// Contains matches on action, id and plug-in, so points already added from the
				// marketing list are skipped and the rest are appended after them in repository
				// order. If the same id is already listed under the action with a different
				// plug-in, the point still reaches Add, whose Id-based precondition rejects it.
				if (!exportPreferences.Applications.Contains(automationPoint.ActionId, automationPoint.ApplicationId, automationPoint.PlugInId))
				{
					Application application = new Application(automationPoint.ApplicationId, automationPoint.ApplicationDescription, automationPoint.PlugInId, automationPoint.Generic);
					exportPreferences.Applications.Add(automationPoint.ActionId, application);
				}
			}
		}

		private void ApplicationsAccessedThruAGenericAPI(MarketingExportPreferences marketingExportPreferences, MachineConfiguration machineConfiguration, PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			foreach (Application mapiClient in machineConfiguration.MapiClients)
			{
				// A mail client is listed only if its plug-in is available and no automation point
				// already covers its id, so it cannot duplicate an entry from the earlier steps.
				if (plugInRepository.IsPlugInAvailable(mapiClient.PlugInId))
				{
					AutomationPointCollection existingAutomationPointsForApplication = plugInRepository.AutomationPointsForApplication(mapiClient.Id);
					if (existingAutomationPointsForApplication.Count <= 0)
					{
						exportPreferences.Applications.Add(ActionIds.CreateEmail,
						                                   new Application(mapiClient.Id, mapiClient.Description, mapiClient.PlugInId, false));
					}
				}
			}
		}

		private void RemoveGenericApplications(MarketingExportPreferences marketingExportPreferences, MachineConfiguration machineConfiguration,
	PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			// Runs after every source has been merged, so generic entries from the marketing list
			// and from AddExtraApplications are dropped alike.
			exportPreferences.Applications.RemoveGeneric();
		}

		private void AdaptApplicationPreferences(ExportConfiguration exportConfiguration, ExportPreferences exportPreferences)
		{
			// Example: CreateEmail lists [Outlook, Word] and ForEmailUse is "Word".
			// ApplicationForId finds Word, IndexOf returns 1 and ChangeIndex moves the entry,
			// giving [Word, Outlook].
			AdaptApplicationPreferencesForAction(ActionIds.CreateEmail, exportConfiguration.ForEmailUse, exportPreferences);
			AdaptApplicationPreferencesForAction(ActionIds.CreateToDoEntry, exportConfiguration.ForToDoUse, exportPreferences);
			AdaptApplicationPreferencesForAction(ActionIds.CreateCalendarEntry, exportConfiguration.ForCalendarEntriesUse, exportPreferences);
		}

		private void AdaptApplicationPreferencesForAction(string actionId, string idOfApplicationInConfiguration, ExportPreferences exportPreferences)
		{
			// An empty string means no stored choice, which is the ExportConfiguration default.
			if (idOfApplicationInConfiguration == string.Empty)
			{
				return;
			}

			Application application = exportPreferences.Applications.ApplicationForId(idOfApplicationInConfiguration);
			// An id that no action offers any more is ignored.
			if (application == null)
			{
				return;
			}

			ApplicationCollection availableApplications = exportPreferences.Applications[actionId];
			if (availableApplications.Count == 0)
			{
				return;
			}

			// Moving the choice to index 0 makes it the one enabled later. An id not listed under
			// this action leaves the order unchanged.
			int indexForAction = availableApplications.IndexOf(application);
			if (indexForAction < 0)
			{
				return;
			}
			exportPreferences.Applications.ChangeIndex(actionId, availableApplications[indexForAction], 0);
		}

		private void EnableOnlyChoosenExportApplicationForAction(string actionId, ExportPreferences exportPreferences, IApplicationPlatform plugInsPlatform)
		{
			// With an empty list, every plug-in for the action is disabled; otherwise only the
			// plug-in of the entry at index 0 is enabled.
			ApplicationCollection availableApplications = exportPreferences.Applications[actionId];
			if (availableApplications.Count == 0)
			{
				plugInsPlatform.DisableAll(actionId, true);
				return;
			}

			// Index 0 holds the first marketing-listed entry, or the user's choice after
			// AdaptApplicationPreferences.
			Application choosenApplication = availableApplications[0];
			plugInsPlatform.EnableOnly(choosenApplication.PlugInId, actionId, true);
		}

		private void GetActionPreferences(MarketingExportPreferences marketingExportPreferences, PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			exportPreferences.Actions.Clear();
			ValidateMarketingActionPreferences(marketingExportPreferences, plugInRepository, exportPreferences);
		}

		private void ValidateMarketingActionPreferences(MarketingExportPreferences marketingExportPreferences,
			PlugInRepository plugInRepository, ExportPreferences exportPreferences)
		{
			foreach(ActivityType activity in marketingExportPreferences.Actions.Activities)
			{
				foreach(string actionId in marketingExportPreferences.Actions[activity])
				{
					// Action ids keep their marketing order under each activity, and an id is kept
					// only if the repository reports it available.
					if (plugInRepository.IsActionAvailable(actionId))
					{
						exportPreferences.Actions.Add(activity, actionId);
					}
				}
			}
		}
	}
}
