using System;
using Microsoft.Win32;

namespace Calbelia.Configuration.Registry
{
	/// <summary>
	/// Removes registry values and keys; what is already gone is not an error.
	/// </summary>
	public sealed class RegistryCleaner
	{
		private RegistryCleaner()
		{
		}

		public static void DeleteValue(RegistryKey root, string keyPath, string valueName)
		{
			using (RegistryKey key = root.OpenSubKey(keyPath, true))
			{
				if (key != null)
				{
					key.DeleteValue(valueName, false);
				}
			}
		}

		/// <summary>
		/// With recursive, the key goes with all its subkeys; otherwise only a key without
		/// subkeys can be deleted.
		/// </summary>
		public static void DeleteKey(RegistryKey root, string keyPath, bool recursive)
		{
			using (RegistryKey key = root.OpenSubKey(keyPath))
			{
				if (key == null)
				{
					return;
				}
			}

			if (recursive)
			{
				root.DeleteSubKeyTree(keyPath);
			}
			else
			{
				root.DeleteSubKey(keyPath, false);
			}
		}
	}
}
