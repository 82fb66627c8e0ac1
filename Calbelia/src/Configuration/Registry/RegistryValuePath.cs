/*
 * Splits a full registry value path on '\' into a root hive name, a key path and a value name, and
 * builds such paths from a hive, key path and name. The constructor only splits the path. The hive
 * and the key path are worked out again each time their properties are read.
 */
using Calbelia.Diagnostics.DesignByContract;
using System;
using Microsoft.Win32;

namespace Calbelia.Configuration.Registry
{
	public class RegistryValuePath
	{
		public const char ComponentSeparator = '\\';

		public RegistryValuePath(string key)
		{
			m_keyComponents = key.Split(ComponentSeparator);
			// At least a root, one key and a value name are needed. HKEY_CURRENT_USER\Name has
			// only two components and is rejected.
			Require.IsTrue(m_keyComponents.Length >= 3,
				"Incorrect key, should be ROOTKEY\\KEY\\...\\VALUENAME instead " +
				"of: " + key);
		}

		public RegistryKey RootRegistryKey
		{
			get
			{
				RegistryKey root = null;
				// Matches the first component exactly, case included, against each hive's Name,
				// such as HKEY_LOCAL_MACHINE.
				if (m_keyComponents[0] == Microsoft.Win32.Registry.ClassesRoot.Name)
				{
					root = Microsoft.Win32.Registry.ClassesRoot;
				}
				else if (m_keyComponents[0] == Microsoft.Win32.Registry.LocalMachine.Name)
				{
					root = Microsoft.Win32.Registry.LocalMachine;
				}
				else if (m_keyComponents[0] == Microsoft.Win32.Registry.CurrentUser.Name)
				{
					root = Microsoft.Win32.Registry.CurrentUser;
				}
				else if (m_keyComponents[0] == Microsoft.Win32.Registry.CurrentConfig.Name)
				{
					root = Microsoft.Win32.Registry.CurrentConfig;
				}
				else if (m_keyComponents[0] == Microsoft.Win32.Registry.Users.Name)
				{
					root = Microsoft.Win32.Registry.Users;
				}
				else
				{
					Require.IsTrue(false, "Incorrect root registry key");
					root = null;
				}
				return root;
			}
		}

		public string KeyPath
		{
			get
			{
				string registryKeyPath = string.Empty;
				// For HKEY_CURRENT_USER\Software\App\Mode there are four components and i runs
				// from 1 to 2. The result is Software\App, with a separator only between parts.
				for (int i = 1; i <= m_keyComponents.Length - 2; ++i)
				{
					registryKeyPath += m_keyComponents[i] +
						(i < m_keyComponents.Length - 2 ? Convert.ToString(ComponentSeparator) :
						string.Empty);
				}
				return registryKeyPath;
			}
		}

		public string ValueName
		{
			get{return m_keyComponents[m_keyComponents.Length - 1];}
		}

		private string[] m_keyComponents;

		public static string FullPath(RegistryKey rootRegistryKey,
			string registryKeyPath, string valueName)
		{
			Require.IsTrue(rootRegistryKey == Microsoft.Win32.Registry.ClassesRoot ||
				rootRegistryKey == Microsoft.Win32.Registry.Users ||
				rootRegistryKey == Microsoft.Win32.Registry.CurrentConfig ||
				rootRegistryKey == Microsoft.Win32.Registry.CurrentUser ||
				rootRegistryKey == Microsoft.Win32.Registry.LocalMachine);
			Require.IsTrue(null != registryKeyPath);
			Require.IsTrue(null != valueName);
			// The hive is checked by reference against the static hive keys. registryKeyPath is
			// appended as is, so it must carry its own trailing '\'.
			return rootRegistryKey.Name + Convert.ToString(ComponentSeparator) +
				registryKeyPath + valueName;
		}
	}
}
