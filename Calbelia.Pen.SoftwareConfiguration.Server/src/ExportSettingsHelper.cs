using System;
using System.Windows.Forms;

using Calbelia.Pen.ApplicationsConfiguration.Export;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Fills the e-mail, to-do and calendar combo boxes with the applications the export
	/// preferences offer for each action (the current choice first, so it is the one selected),
	/// and saves the selected application of each as the export configuration's choice.
	/// </summary>
	public class ExportSettingsHelper
	{
		private ExportPreferences m_exportPreferences;
		private ExportConfiguration m_exportConfiguration = new ExportConfiguration();

		/// <summary>For saving only.</summary>
		public ExportSettingsHelper()
		{
		}

		public ExportSettingsHelper(ExportPreferences exportPreferences)
		{
			m_exportPreferences = exportPreferences;
		}

		public void DisplayEmailApplications(ComboBox comboBox)
		{
			DisplayApplications(ActionIds.CreateEmail, comboBox);
		}

		public void DisplayToDoApplications(ComboBox comboBox)
		{
			DisplayApplications(ActionIds.CreateToDoEntry, comboBox);
		}

		public void DisplayCalendarApplications(ComboBox comboBox)
		{
			DisplayApplications(ActionIds.CreateCalendarEntry, comboBox);
		}

		public void SaveEmailApplication(ComboBox comboBox)
		{
			string id = GetSelectedApplicationId(comboBox);
			if (id != null)
			{
				m_exportConfiguration.ForEmailUse = id;
			}
		}

		public void SaveToDoApplication(ComboBox comboBox)
		{
			string id = GetSelectedApplicationId(comboBox);
			if (id != null)
			{
				m_exportConfiguration.ForToDoUse = id;
			}
		}

		public void SaveCalendarApplication(ComboBox comboBox)
		{
			string id = GetSelectedApplicationId(comboBox);
			if (id != null)
			{
				m_exportConfiguration.ForCalendarEntriesUse = id;
			}
		}

		private void DisplayApplications(string actionId, ComboBox comboBox)
		{
			comboBox.Items.Clear();
			foreach (Calbelia.Pen.ApplicationsConfiguration.Export.Application application in m_exportPreferences.Applications[actionId])
			{
				comboBox.Items.Add(application);
			}
			// With no application for the action the box stays empty and disabled.
			comboBox.Enabled = comboBox.Items.Count > 0;
			if (comboBox.Items.Count > 0)
			{
				comboBox.SelectedIndex = 0;
			}
		}

		private static string GetSelectedApplicationId(ComboBox comboBox)
		{
			Calbelia.Pen.ApplicationsConfiguration.Export.Application application = comboBox.SelectedItem as Calbelia.Pen.ApplicationsConfiguration.Export.Application;
			return application == null ? null : application.Id;
		}
	}
}
