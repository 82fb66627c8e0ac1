/*
 * Holds the engine's settings in three profile sections: device and PGC settings for the current
 * product, and pen records for the current user. The static constructor initializes the pen
 * settings and opens these sections once, and every property then reads or writes a single entry.
 * Each read supplies a default, mostly from the nested Constants classes, so a missing entry never
 * fails. Enum settings are stored as their integer values and cast back when read. Pens are stored
 * as objects keyed by their Id, and the lookup and delete helpers use the same key.
 */
using System;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Provides access to the configuration profile and encapsulates
	/// all engine entries and subsections
	/// </summary>
	public class Configuration
	{
		#region constructors
		/// <summary>
		/// Runs once, before the first access to any member. Settings.Initialize is called first so
		/// that the profile repository is ready before the three sections are opened.
		/// </summary>
		static Configuration()
		{
			Calbelia.Pen.Settings.Initialize();
			// Device and PGC settings are opened on the current product, so they are shared by all
			// users of that product.
			m_device	= new Profile.SingleSectionProfile(Calbelia.Profile.ProfileRepository.CurrentProduct, Constants.Device.Section);
			m_pgc		= new Profile.SingleSectionProfile(Calbelia.Profile.ProfileRepository.CurrentProduct, Constants.Pgc.Section);
			// Pen records are opened under the product's current user, so each user keeps a
			// separate set of pens.
			m_devices	= new Profile.SingleSectionProfile(Calbelia.Profile.ProfileRepository.CurrentProduct.CurrentUser, Constants.Devices.Section);
		}

		#endregion
		#region Public methods
		/// <summary>
		/// Exposes the device section itself. Startup passes it to its StartupProtocol base.
		/// </summary>
		public static Profile.ISingleSectionProfile Profile
		{
			get {return m_device;}
		}
		
		/// <summary>
		/// Exposes the per-user pen section. Startup.Upgrade clears its subsections on a first
		/// launch.
		/// </summary>
		public static Profile.ISingleSectionProfile Devices
		{
			get {return m_devices;}
		}

		public static bool AttachDebugger
		{
			// Returns false when the entry does not exist.
			get {return m_device.GetValue(Constants.Device.Entry.AttachDebugger, false);}
			set {m_device .SetValue(Constants.Device.Entry.AttachDebugger, value);}
		}

		#endregion

		#region Unremoted members
		
		internal static int PurgePensCheckCount
		{
			get {return m_device.GetValue(Constants.Device.Entry.PurgePensCheckCount, Constants.Device.Default.PurgePensCheckCount);}
		}
		
		internal static int PurgePensDays
		{
			get {return m_device.GetValue(Constants.Device.Entry.PurgePensDays, Constants.Device.Default.PurgePensDays);}
		}
		
		internal static TransferMode TransferMode
		{
			// The stored int is cast back to the enum without any range check. With no entry it
			// yields the TransferMode member whose value is 1.
			get {return (TransferMode)m_device.GetValue(Constants.Device.Entry.TransferMode, Constants.Device.Default.TransferMode);}
			set {m_device.SetValue(Constants.Device.Entry.TransferMode, (int)value);}
		}

		internal static SynchronizeWhen SynchronizeWhen
		{
			// Stored as an int in the same way. With no entry the value 0 is cast to
			// SynchronizeWhen.
			get {return (SynchronizeWhen)m_device.GetValue(Constants.Device.Entry.SynchronizeWhen, Constants.Device.Default.SynchronizeWhen);}
			set {m_device.SetValue(Constants.Device.Entry.SynchronizeWhen, (int)value);}
		}

		internal static bool LocalServiceEnabled
		{
			// Returns true when the entry is absent, so the local service is on by default.
			get {return m_device.GetValue(Constants.Device.Entry.LocalService, true);}
		}
		
		internal static bool NetworkServiceEnabled
		{
			// Also returns true when the entry is absent.
			get {return m_device.GetValue(Constants.Device.Entry.NetworkService, true);}
		}

		internal static int DenySuspendBatteryLevel
		{
			get {return m_device.GetValue(Constants.Device.Entry.DenySuspendBatteryLevel, Constants.Device.Default.DenySuspendBatteryLevel);}
			set {m_device.SetValue(Constants.Device.Entry.DenySuspendBatteryLevel, value);}
		}
		
		internal static bool EnableEplsRedirection
		{
			get {return m_device.GetValue(Constants.Device.Entry.EnableEplsRedirection, Constants.Device.Default.EnableEplsRedirection);}
			set {m_device.SetValue(Constants.Device.Entry.EnableEplsRedirection, value);}
		}
		
		internal static string EplsHost
		{
			get {return m_device.GetValue(Constants.Device.Entry.EplsHost, Constants.Device.Default.EplsHost);}
			set {m_device.SetValue(Constants.Device.Entry.EplsHost, value);}
		}
		
		internal static Pen Pen
		{
			// Write-only. The pen is stored under its own Id, the same key that GetPen and
			// DeletePen use, so value must not be null.
			set {m_devices.SetObject(value.Id, value);}
		}

		internal static void DeletePen(string id)
		{
			m_devices.RemoveEntry(id);
		}

		internal static Pen GetPen(string id)
		{
			// Passes null as the default, so an id with no stored entry gives null rather than an
			// exception.
			return (Pen)m_devices.GetObject(id, null);
		}
		
		internal static string[] GetPenIds()
		{
			// The entry names in this section are the ids used by the Pen setter.
			return m_devices.GetEntries();
		}

		internal static bool HasPgcSupport
		{
			get {return m_pgc.GetValue(Constants.Pgc.Entry.HasPgcSupport, Constants.Pgc.Default.HasPgcSupport);}
		}
		
		internal static bool PgcWatching
		{
			get {return m_pgc.GetValue(Constants.Pgc.Entry.PgcWatching, Constants.Pgc.Default.PgcWatching);}
			set {m_pgc.SetValue(Constants.Pgc.Entry.PgcWatching, value);}
		}
		
		internal static string PgcFolder
		{
			get {return m_pgc.GetValue(Constants.Pgc.Entry.PgcFolder, Constants.Pgc.Default.PgcFolder);}
			set {m_pgc.SetValue(Constants.Pgc.Entry.PgcFolder, value);}
		}

		public static bool DeletePgcFileAfterImport
		{
			get {return m_pgc.GetValue(Constants.Pgc.Entry.DeletePgcFileAfterImport, Constants.Pgc.Default.DeletePgcFileAfterImport);}
			set {m_pgc.SetValue(Constants.Pgc.Entry.DeletePgcFileAfterImport, value);}
		}

		#endregion Unremoted members

		#region PRIVATE MEMBERS
		
		[NonSerialized]
		private static Profile.ISingleSectionProfile		m_device;
		[NonSerialized]
		private static Profile.ISingleSectionProfile		m_devices;
		[NonSerialized]
		private static Profile.ISingleSectionProfile		m_pgc;

		/// <summary>
		/// Holds the section paths, entry names and defaults for the properties above, grouped by
		/// section.
		/// </summary>
		private class Constants
		{
			internal class Device
			{
				internal const string Section = "Device";

				internal class Entry
				{
					internal const string AttachDebugger			= "AttachDebugger";
					internal const string PurgePensCheckCount		= "PurgePensCheckCount";
					internal const string PurgePensDays				= "PurgePensDays";
					internal const string TransferMode				= "TransferMode";
					internal const string SynchronizeWhen			= "SynchronizeWhen";
					internal const string LocalService				= "LocalService";
					internal const string NetworkService			= "NetworkService";
					internal const string DenySuspendBatteryLevel	= "DenySuspendBatteryLevel";
					internal const string EnableEplsRedirection		= "EnableEplsRedirection";
					internal const string EplsHost					= "EplsHost";
				}

				internal class Default
				{
					internal const bool		AttachDebugger			= false;
					internal const int		PurgePensCheckCount		= 1;
					internal const int		PurgePensDays			= 90;
					internal const int		TransferMode			= 1;
					internal const int		SynchronizeWhen			= 0;
					internal const bool		LocalService			= true;
					internal const bool		NetworkService			= true;
					internal const int		DenySuspendBatteryLevel	= 50;
					internal const bool		EnableEplsRedirection	= false;
					internal const string	EplsHost				= "";
				}
			}

			internal class Pgc
			{
				/// <summary>
				/// A path beneath the Device section, so PGC settings sit in a subsection of the
				/// device settings.
				/// </summary>
				internal const string Section = "Device\\Pgc";

				internal class Entry
				{
					internal const string HasPgcSupport				= "HasPgcSupport";
					internal const string PgcWatching				= "PgcWatching";
					internal const string PgcFolder					= "PgcFolder";
					internal const string DeletePgcFileAfterImport	= "DeletePgcFileAfterImport";
				}

				internal class Default
				{
					internal const bool					HasPgcSupport				= false;
					internal const bool					DeletePgcFileAfterImport	= true;
					/// <summary>
					/// These defaults are static readonly rather than const because they come from
					/// the runtime environment. They are read when Pgc.Default is first used.
					/// </summary>
					internal static readonly bool		PgcWatching					= Core.Environment.IsWidcommPresent;
					internal static readonly string		PgcFolder					= Core.Environment.BluetoothExchangeDirectory;
				}
			}

			internal class Devices
			{
				/// <summary>
				/// Beneath the Device section as well. Configuration.Devices opens it under the
				/// current user.
				/// </summary>
				internal const string Section = "Device\\Devices";
			}
		}
		#endregion
	}
}
