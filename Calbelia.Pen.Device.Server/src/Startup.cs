/*
 * Runs the device engine's startup checks against the device profile section. A regular launch
 * does nothing. Each first-launch case, whether after an install, a reinstall or a bad install,
 * calls Upgrade. Upgrade deletes every subsection of the per-user pen section.
 */
using Calbelia.Configuration;
using Calbelia.Profile;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Verify and correct device states
	/// </summary>
	public class Startup: StartupProtocol
	{
		public Startup(): base(Configuration.Profile)
		{
		}

		#region STARTUP OVERRIDES
			
		protected override void OnRegularLaunch()
		{
		}
		
		protected override void OnFirstLaunchAfterReinstall()
		{
			Upgrade();
		}
		
		protected override void OnFirstLaunchAfterInstall()
		{
			Upgrade();
		}
		
		protected override void OnFirstLaunchAfterBadInstall()
		{
			Upgrade();
		}
		
		protected override void OnFirstLaunchAfterBadInstallLimitedRights()
		{
			Upgrade();
		}

		#region PRIVATE UPGRADE
			
		private void Upgrade()
		{
			// Subsections are taken from Configuration.Devices, the per-user section that holds
			// pen records.
			ISingleSectionProfile profile = Configuration.Devices;
			string[] sections = profile.GetSections();
			// The section names are read into an array before the loop starts, so removing them
			// does not affect the loop.
			for (int index = 0; index < sections.Length; index++)
				profile.RemoveSection(sections[index]);
		}

		#endregion PRIVATE UPGRADE

		#endregion STARTUP OVERRIDES
	}
}
