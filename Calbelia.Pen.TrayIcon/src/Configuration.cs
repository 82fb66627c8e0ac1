using System;
using Calbelia.Profile;
using Calbelia.Pen;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The tray's own setting (AttachDebugger) over the suite's settings (Calbelia.Pen.Configuration),
	/// which the files here read as Configuration.Brand, Configuration.AutoLaunchPath, ... (it also
	/// keeps them from meeting Calbelia.Pen.Device.Configuration).
	/// </summary>
	public class Configuration : Calbelia.Pen.Configuration
	{
		[NonSerialized]
		private static ISingleSectionProfile m_profile;

		static Configuration()
		{
			Settings.Initialize();
			m_profile = new SingleSectionProfile( ProfileRepository.CurrentProduct, Constants.Section );
		}

		#region AttachDebugger

		public static new bool AttachDebugger
		{
			get { return m_profile.GetValue( Constants.Entry.AttachDebugger, Constants.Default.AttachDebugger ); }
			set { m_profile.SetValue( Constants.Entry.AttachDebugger, value ); }
		}

		#endregion

		#region Constants

		private new class Constants
		{
			public const string Section = "TrayIcon";

			public class Entry
			{
				public const string AttachDebugger = "AttachDebugger";
			}

			public class Default
			{
				public const bool AttachDebugger = false;
			}
		}

		#endregion
	}
}
