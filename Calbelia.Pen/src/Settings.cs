using System ;
using System.Windows.Forms ;
using System.Diagnostics ;

using Calbelia.Collections ;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;

using Calbelia.Pen.Device;

using Calbelia.Profile;

namespace Calbelia.Pen {
	/// <summary>
	/// Settings.
	/// </summary>
	public class Settings {

		/// <summary>
		/// The product identity that is considered as default by Calbelia.Profile on this machine.
		/// </summary>
		public static readonly ProductId DefaultProductId = new ProductId("Calbelia", "io2Software", "CurrentVersion");

		//DefaultLog to display traces in the Calbelia Debug Console. 
		//The debug console is used to display the debug outputs of io2 products.
		[NonSerialized]
		static private Log Log = new Log(); 

		/// <summary>
		/// Static initialization.
		/// Sets the default product id.
		/// </summary>
		static Settings()
		{
			// Runs before any Settings member is used and before Download opens its profiles, so
			// the profiles are bound to this product id rather than another default.
			ProductId.SetDefault(DefaultProductId);
		}

		/// <summary>
 		///  For calling static constructor.
		/// </summary>
		public static void Initialize(){}

		/// <summary>
		/// Gets the profile registry key corresponding to the current product id.
		/// </summary>
		public static string ProductRootKey { get { return new RegistryProfileId(Principal.CurrentUserAndMachine, ProductId.Current).RootKey; } }


		/// <summary>
		/// Private constants.
		/// </summary>
		private class Constants
		{
			#region Download

			/// <summary>
			/// The constants corresponding to Settings.Download.
			/// </summary>
			public class Download
			{
				/// <summary>
				/// The section name, without Principal nor ProductId.
				/// </summary>
				public const string Section = "Download";

				/// <summary>
				/// The download section entry names.
				/// </summary>
				public class Entry
				{
					/// <summary>
					/// HasPenFileSupport.
					/// </summary>
					public const string HasPenFileSupport = "HasPenFileSupport";

					/// <summary>
					/// FileNaming.
					/// </summary>
					public const string FileNaming = "FileNaming";

					/// <summary>
					/// BlockingWindowsAllowed.
					/// </summary>
					public const string BlockingWindowsAllowed = "BlockingWindowsAllowed";

					/// <summary>
					/// UpdatePenFilesInSubfolders.
					/// </summary>
					public const string UpdatePenFilesInSubfolders = "UpdatePenFilesInSubfolders";

					/// <summary>
					/// LaunchOrganizerAfterDownload.
					/// </summary>
					public const string LaunchOrganizerAfterDownload = "LaunchOrganizerAfterDownload";

					/// <summary>
					/// SearchForIoTags.
					/// </summary>
					public const string SearchForIoTags = "SearchForIoTags";

					/// <summary>
					/// EnableHandwrittingRecognitionAtDownload
					/// </summary>
					public const string EnableHandwrittingRecognitionAtDownload = "EnableHandwrittingRecognitionAtDownload";
				}

				/// <summary>
				/// The default values of the download section.
				/// </summary>
				public class Default
				{
					/// <summary>
					/// FileNaming.
					/// </summary>
					public const Ink.Download.FileNamingMode FileNaming = Ink.Download.FileNamingMode.SubjectAndPageNumber;

					/// <summary>
					/// HasPenFileSupport.
					/// </summary>
					public const bool HasPenFileSupport = true;

					/// <summary>
					/// BlockingWindowsAllowed.
					/// </summary>
					public const bool BlockingWindowsAllowed = true;

					/// <summary>
					/// UpdatePenFilesInSubfolders.
					/// </summary>
					public const bool UpdatePenFilesInSubfolders = true;

					/// <summary>
					/// LaunchOrganizerAfterDownload.
					/// </summary>
					public const bool LaunchOrganizerAfterDownload = false;

					/// <summary>
					/// SearchForIoTags.
					/// </summary>
					public const bool SearchForIoTags = true;

					/// <summary>
					/// EnableHandwrittingRecognitionAtDownload
					/// </summary>
					public const bool EnableHandwrittingRecognitionAtDownload = true;

				}

				/// <summary>
				/// The constants corresponding to Settings.Download.HideWarning.
				/// </summary>
				public class HideWarning
				{
					/// <summary>
					/// The section name, without Principal nor ProductId.
					/// </summary>
					public const string Section = @"Download\HideDownloadWarning";

					/// <summary>
					/// The section entry names.
					/// </summary>
					public class Entry
					{
						/// <summary>
						/// All.
						/// </summary>
						public const string All = "All";
					}

					/// <summary>
					/// The default values of the section.
					/// </summary>
					public class Default
					{
						/// <summary>
						/// The download warning "All".
						/// </summary>
						public const bool All = false;

						/// <summary>
						/// The download warning "Any".
						/// </summary>
						public const bool Any = false;
					}
				}
			}

			#endregion Download
		}


		/// <summary>
		/// Download settings.
		/// </summary>
		public class Download
		{
			/// <summary>
			/// The section profile corresponding to Settings.Download.
			/// </summary>
			[NonSerialized]
			static private ISingleSectionProfile m_download;

			/// <summary>
			/// The section profile corresponding to Settings.Download.HideWarning.
			/// </summary>
			[NonSerialized]
			static private ISingleSectionProfile m_warning;

			/// <summary>
			/// Static initialization.
			/// Makes sure the default product id is set before the profiles are opened.
			/// </summary>
			static Download()
			{
				// An empty call that forces the Settings static constructor to run, so the default
				// product id is set before ProfileRepository.CurrentProduct is read on the next
				// two lines.
				Settings.Initialize();
				m_download = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Download.Section);
				m_warning = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Download.HideWarning.Section);
			}

			/// <summary>
			/// HasPenFileSupport.
			/// </summary>
			public static bool HasPenFileSupport { get { return m_download.GetValue(Constants.Download.Entry.HasPenFileSupport, Constants.Download.Default.HasPenFileSupport); } }
			
			/// <summary>
			/// Whether the given warning is hidden.
			/// </summary>
			public static bool IsWarningHidden(Pen.Device.Download.WarningType warning) { return m_warning.GetValue(warning.ToString(), false) || HideAllWarnings || !BlockingWindowsAllowed; }
			
			/// <summary>
			/// FileNaming.
			/// </summary>
			public static Ink.Download.FileNamingMode FileNaming
			{
				// The enum is stored as its int value; reordering or renumbering FileNamingMode
				// changes what saved profiles mean.
				get { return (Ink.Download.FileNamingMode)m_download.GetValue(Constants.Download.Entry.FileNaming, (int)Constants.Download.Default.FileNaming); }
				set { m_download.SetValue(Constants.Download.Entry.FileNaming, (int)value); }
			}

			/// <summary>
			/// BlockingWindowsAllowed.
			/// </summary>
			public static bool BlockingWindowsAllowed
			{
				get { return m_download.GetValue(Constants.Download.Entry.BlockingWindowsAllowed, Constants.Download.Default.BlockingWindowsAllowed); }
				set { m_download.SetValue(Constants.Download.Entry.BlockingWindowsAllowed, value); }
			}

			/// <summary>
			/// UpdatePenFilesInSubfolders.
			/// </summary>
			public static bool UpdatePenFilesInSubfolders
			{
				get { return m_download.GetValue(Constants.Download.Entry.UpdatePenFilesInSubfolders, Constants.Download.Default.UpdatePenFilesInSubfolders); }
				set { m_download.SetValue(Constants.Download.Entry.UpdatePenFilesInSubfolders, value); }
			}

			/// <summary>
			/// LaunchOrganizerAfterDownload.
			/// </summary>
			public static bool LaunchOrganizerAfterDownload
			{
				get { return m_download.GetValue(Constants.Download.Entry.LaunchOrganizerAfterDownload, Constants.Download.Default.LaunchOrganizerAfterDownload); }
				set { m_download.SetValue(Constants.Download.Entry.LaunchOrganizerAfterDownload, value); }
			}

			/// <summary>
			/// SearchForIoTags.
			/// </summary>
			public static bool SearchForIoTags
			{
				get { return m_download.GetValue(Constants.Download.Entry.SearchForIoTags, Constants.Download.Default.SearchForIoTags); }
				set { m_download.SetValue(Constants.Download.Entry.SearchForIoTags, value); }
			}

			/// <summary>
			/// EnableHandwrittingRecognitionAtDownload
			/// </summary>
			public static bool EnableHandwrittingRecognitionAtDownload
			{
				get { return m_download.GetValue(Constants.Download.Entry.EnableHandwrittingRecognitionAtDownload, Constants.Download.Default.EnableHandwrittingRecognitionAtDownload); }
				set { m_download.SetValue(Constants.Download.Entry.EnableHandwrittingRecognitionAtDownload, value); }
			}

			/// <summary>
			/// HideAllWarnings.
			/// </summary>
			public static bool HideAllWarnings
			{
				// IsWarningHidden also returns true when this flag is set or when
				// BlockingWindowsAllowed is false, so one warning's own entry is not the only
				// thing that decides.
				get { return m_warning.GetValue(Constants.Download.HideWarning.Entry.All, Constants.Download.HideWarning.Default.All); }
				set { m_warning.SetValue(Constants.Download.HideWarning.Entry.All, value); }
			}			
			
			/// <summary>
			/// WarningMode given the current corresponding profile.
			/// </summary>
			public static Pen.Device.Download.WarningMode WarningMode
			{
				get
				{
					// With no section, every warning is shown. With the section present, the All
					// flag wins over individual entries; entries alone give SomeWarnings. A
					// section with no entries and All false still reports AllWarnings.
					if (m_warning.HasSection())
					{
						if (HideAllWarnings) return Pen.Device.Download.WarningMode.NoWarnings;
						if (m_warning.HasEntries()) return Pen.Device.Download.WarningMode.SomeWarnings;
					}
					return Pen.Device.Download.WarningMode.AllWarnings;
				}
				set
				{
					// AllWarnings removes the whole section, including single hidden warnings;
					// SomeWarnings only clears the All flag and keeps the per-warning entries.
					if (value == Pen.Device.Download.WarningMode.AllWarnings) ShowAllWarnings();
					else HideAllWarnings = (value == Pen.Device.Download.WarningMode.NoWarnings);
				}
			}

			/// <summary>
			/// Displays all warnings.
			/// </summary>
			public static void ShowAllWarnings() { m_warning.RemoveSection(); }
			
			/// <summary>
			/// Hides a warning.
			/// </summary>
			/// <param name="warning">The warning type.</param>
			public static void HideWarning(Pen.Device.Download.WarningType warning) { m_warning.SetValue(warning.ToString(), true); }
		}
	}
}
