/*
 * Reads and writes registry values relative to a root hive and a key path. Each public accessor
 * builds a full path string with RegistryValuePath.FullPath. It hands that path to the
 * RegistryManager implementation of IConfiguration, which parses it back into root, key and value
 * name. Reads under HKEY_CURRENT_USER are overridden here to fall back to the same key under
 * HKEY_LOCAL_MACHINE. Managers for other hives are created lazily and cached per instance, and an
 * InstallGuid value is stored as text.
 */
using System;
using Calbelia.Configuration;
using Calbelia.Win32;
using Microsoft.Win32;

namespace Calbelia.Configuration.Registry
{
	public class ApplicationRegistryManager : RegistryManager
	{
		#region Public Constructors

		/// <summary>
		/// Defaults the root to HKEY_CURRENT_USER, which turns on the HKEY_LOCAL_MACHINE read
		/// fallback in GetValue.
		/// </summary>
		public ApplicationRegistryManager(string registryKeyPath)
			: this(Microsoft.Win32.Registry.CurrentUser, registryKeyPath)
		{
		}

		public ApplicationRegistryManager(RegistryKey rootRegistryKey, string registryKeyPath)
		{
			m_rootRegistryKey = rootRegistryKey;
			m_registryKeyPath = registryKeyPath;
		}

		#endregion Public Constructors

		#region Public properties

		public ApplicationRegistryManager ClassRoot
		{
			get
			{
				if (m_classRoot == null)
				{
					// Unlike the other hive accessors, this one ignores this instance's key path,
					// so value names are given from the hive root.
					m_classRoot = new ApplicationRegistryManager(
						Microsoft.Win32.Registry.ClassesRoot, string.Empty);
				}
				return m_classRoot;
			}
		}

		public ApplicationRegistryManager LocalMachine
		{
			get
			{
				if (m_localMachine == null)
				{
					// Built from the field rather than the virtual RegistryKeyPath property, as is
					// CurrentUser, so an override of that property does not reach these two hives.
					m_localMachine = new ApplicationRegistryManager(
						Microsoft.Win32.Registry.LocalMachine,
						m_registryKeyPath);
				}
				return m_localMachine;
			}
		}

		public ApplicationRegistryManager CurrentUser
		{
			get
			{
				if (m_currentUser == null)
				{
					m_currentUser = new ApplicationRegistryManager(
						Microsoft.Win32.Registry.CurrentUser,
						m_registryKeyPath);
				}
				return m_currentUser;
			}
		}

		public ApplicationRegistryManager CurrentConfig
		{
			get
			{
				if (m_currentConfig == null)
				{
					// Uses the virtual RegistryKeyPath, so a derived class's override applies here
					// and in Users.
					m_currentConfig = new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentConfig, RegistryKeyPath);
				}
				return m_currentConfig;
			}
		}

		public ApplicationRegistryManager Users
		{
			get
			{
				if (m_users == null)
				{
					m_users = new ApplicationRegistryManager(Microsoft.Win32.Registry.Users, RegistryKeyPath);
				}
				return m_users;
			}
		}

		#endregion Public properties

		#region Protected properties

		protected RegistryKey RootRegistryKey
		{
			get
			{
				return m_rootRegistryKey;
			}
			set
			{
				m_rootRegistryKey = value;
			}
		}

		protected virtual string RegistryKeyPath
		{
			get
			{
				return m_registryKeyPath;
			}
			set
			{
				m_registryKeyPath = value;
			}
		}
		#endregion Protected properties

		#region Public Methods

		public string FullPath(string valueName)
		{
			// No separator is inserted between key path and value name. Path Software\App\ with
			// name Mode gives HKEY_CURRENT_USER\Software\App\Mode, while Software\App would give
			// Software\AppMode. The result needs at least three components or RegistryValuePath
			// rejects it.
			return RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
		}

		protected override object GetValue(string keyPath, object defaultValue)
		{
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			// Only HKEY_CURRENT_USER paths get the fallback. Other hives use the base lookup,
			// which returns defaultValue when the key is missing.
			if (rkp.RootRegistryKey != Microsoft.Win32.Registry.CurrentUser)
			{
				return base.GetValue(keyPath, defaultValue);
			}

			object val = null;

			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						// A missing value in an existing key falls through to the machine-wide
						// lookup, just as a missing key does.
						val = key.GetValue(rkp.ValueName);
						if (val != null)
						{
							return val;
						}
					}
				}
			}

			// Read from HKEY_LOCAL_MACHINE if nothing found.
			using (RegistryKey root = Microsoft.Win32.Registry.LocalMachine)
			{
				// Opens the same key path under HKEY_LOCAL_MACHINE, so a value written there at
				// install time is seen by every user who has no value of their own.
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						val = key.GetValue(rkp.ValueName);
						if (val != null)
						{
							keyPath.Replace(Microsoft.Win32.Registry.CurrentUser.Name,
								Microsoft.Win32.Registry.LocalMachine.Name);
							return val;
						}
					}
				}
			}
			// Reached when neither hive holds the value; the caller's default is returned as
			// given.
			return defaultValue;
		}

		public bool Contains(string valueName)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			// Uses the non-virtual one-argument GetValue, so it checks only this manager's hive,
			// without the HKEY_LOCAL_MACHINE fallback that the Get methods use.
			return ((IConfiguration)this).Contains(keyPath);
		}

		public bool ContainsKey(string valueName)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			return ((IConfiguration)this).ContainsKey(keyPath);
		}

		public object GetObject(string valueName, object defaultValue)
		{
            try
            {
                string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
                // Any exception from building the path or reading yields null rather than
                // defaultValue. The other getters let exceptions through.
                return ((IConfiguration)this).GetObject(keyPath, defaultValue);
            }
            catch
            {
                return null;
            }
		}

		public string GetString(string valueName, string defaultValue)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			// Goes through the overridden GetValue, so every typed getter gets the
			// HKEY_LOCAL_MACHINE fallback for current-user paths.
			return ((IConfiguration)this).GetString(keyPath, defaultValue);
		}

		public bool GetBoolean(string valueName, bool defaultValue)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			return ((IConfiguration)this).GetBoolean(keyPath, defaultValue);
		}

		public int GetInteger(string valueName, int defaultValue)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			return ((IConfiguration)this).GetInteger(keyPath, defaultValue);
		}

		public double GetDouble(string valueName, double defaultValue)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			return ((IConfiguration)this).GetDouble(keyPath, defaultValue);
		}

		public string[] GetValueNames(string relativeKeyPath)
		{
			// relativeKeyPath should end with '\'. The last component is taken as a value name and
			// dropped, so Sub\ lists the values of key Sub.
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, relativeKeyPath);
			return ((IConfiguration)this).GetValueNames(keyPath);
		}

		public string[] GetSubKeyNames(string relativeKeyPath)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, relativeKeyPath);
			return ((IConfiguration)this).GetSubKeyNames(keyPath);
		}

		public void SetObject(string valueName, object val)
		{
			// Writes go only to this manager's own hive; there is no fallback on writes.
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			((IConfiguration)this).SetObject(keyPath, val);
		}

		public void SetString(string valueName, string val)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			((IConfiguration)this).SetString(keyPath, val);
		}

		public void SetBoolean(string valueName, bool val)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			((IConfiguration)this).SetBoolean(keyPath, val);
		}

		public void SetInteger(string valueName, int val)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			((IConfiguration)this).SetInteger(keyPath, val);
		}

		public void SetDouble(string valueName, double val)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, valueName);
			((IConfiguration)this).SetDouble(keyPath, val);
		}

		public void RemoveValue(string relativeKeyPath)
		{
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, relativeKeyPath);
			((IConfiguration)this).RemoveValue(keyPath);
		}

		public void Remove(string relativeKeyPath)
		{
			// As with GetValueNames, the final component is dropped, so a path ending in '\'
			// removes that key.
			string keyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, relativeKeyPath);
			((IConfiguration)this).Remove(keyPath);
		}

		/// <summary>
		/// Private, since no modifier is given. Moves one value by copy then delete within this
		/// manager's hive.
		/// </summary>
		void Rename(string originalRelativeKeyPath, string targetRelativeKeyPath)
		{
			string originalKeyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, originalRelativeKeyPath);
			string targetKeyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, targetRelativeKeyPath);
			((IConfiguration)this).Rename(originalKeyPath, targetKeyPath);
		}

		void Copy(string originalRelativeKeyPath, string targetRelativeKeyPath)
		{
			string originalKeyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, originalRelativeKeyPath);
			string targetKeyPath = RegistryValuePath.FullPath(RootRegistryKey, RegistryKeyPath, targetRelativeKeyPath);
			((IConfiguration)this).Copy(originalKeyPath, targetKeyPath);
		}
		#endregion Public Methods

		#region MachineSerialNumber
        private const string InstallGuidName = "InstallGuid";

        public Guid InstallGuid
        {
            get
            {
                string tagName = InstallGuidName;
                Guid dlfGuid = Guid.Empty;
                // A missing value reads as Guid.Empty's text and so gives Guid.Empty. Stored text
                // that is not a Guid makes the constructor throw.
                return new Guid(GetString(tagName, dlfGuid.ToString()));
            }
            set { SetString(InstallGuidName, value.ToString()); }
        }

        public bool ContainsInstallGuid
        {
            get
            {
                // Checks only this manager's hive, with no HKEY_LOCAL_MACHINE fallback.
                return Contains(InstallGuidName);
            }
        }

        public void RemoveInstallGuid()
        {
            RemoveValue(InstallGuidName);
        }

		#endregion MachineSerialNumber

		#region	Private Members
		RegistryKey m_rootRegistryKey;
		string m_registryKeyPath;
		/// <summary>
		/// Lazily created managers, one per hive, kept for the life of this instance.
		/// </summary>
		ApplicationRegistryManager m_classRoot;
		ApplicationRegistryManager m_currentConfig;
		ApplicationRegistryManager m_localMachine;
		ApplicationRegistryManager m_currentUser;
		ApplicationRegistryManager m_users;
		#endregion Private Members
	}
}
