/*
 * Implements IConfiguration over the Windows registry, where every operation takes one full path
 * of the form ROOTHIVE\key\...\valuename and parses it with RegistryValuePath. Reads open the key
 * read-only and return defaults when the key or value is absent, while writes create missing keys.
 * Booleans and doubles are stored as invariant-culture strings, integers and other objects as
 * given. GetValue(string, object) is virtual so a derived class can change how every typed getter
 * reads.
 */
using System;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Win32;
using Microsoft.Win32;
using Calbelia.Configuration;

namespace Calbelia.Configuration.Registry
{
	public class RegistryManager : IConfiguration
	{
		protected object GetValue(string keyPath)
		{
			// Returns null when either the key or the value is missing; Contains, Rename and Copy
			// rely on that.
			object val = null;
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						val = key.GetValue(rkp.ValueName);
					}
				}
			}
			return val;
		}

		protected virtual object GetValue(string keyPath, object defaultValue)
		{
			object val = defaultValue;
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						// A null default uses the one-argument read, which also yields null for a
						// missing value.
						val = defaultValue == null ? key.GetValue(rkp.ValueName) :
							key.GetValue(rkp.ValueName, defaultValue);
					}
				}
			}
			return val;
		}

		#region IConfiguration Implementation
		object IConfiguration.GetObject(string keyPath, object defaultValue)
		{
			return GetValue(keyPath, defaultValue);
		}

		string[] IConfiguration.GetValueNames(string keyPath)
		{
			string[] names = new string[]{};
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						names = key.GetValueNames();
					}
				}
			}
			return names;
		}

		string[] IConfiguration.GetSubKeyNames(string keyPath)
		{
			string[] names = new string[]{};
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key != null)
					{
						names = key.GetSubKeyNames();
					}
				}
			}
			return names;
		}

		bool IConfiguration.Contains(string keyPath)
		{
			return GetValue(keyPath) != null;
		}

		bool IConfiguration.ContainsKey(string keyPath)
		{
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			using (RegistryKey root = rkp.RootRegistryKey)
			{
				using (RegistryKey key = root.OpenSubKey(rkp.KeyPath))
				{
					if (key == null)
					{
						return false;
					}
					// A path ending in '\' has an empty last component, so it asks only whether
					// the key exists.
					if (rkp.ValueName == null || rkp.ValueName.Length == 0)
					{
						return true;
					}
					return key.GetValue(rkp.ValueName) != null;
				}
			}
		}

		string IConfiguration.GetString(string keyPath, string defaultValue)
		{
			// Convert.ToString turns a null read, from no value and a null default, into an empty
			// string.
			return Convert.ToString(GetValue(keyPath, defaultValue),
				CultureInfo.InvariantCulture);
		}

		bool IConfiguration.GetBoolean(string keyPath, bool defaultValue)
		{
			// Only the exact text "True" counts as true, matching what SetBoolean writes. A stored
			// "true" or 1 reads as false.
			return Convert.ToString(GetValue(keyPath, defaultValue),
				CultureInfo.InvariantCulture) == Convert.ToString(true, CultureInfo.InvariantCulture);
		}

		int IConfiguration.GetInteger(string keyPath, int defaultValue)
		{
			// Non-numeric stored text makes Convert.ToInt32 throw. Unlike GetDouble, there is no
			// fallback to the default.
			return Convert.ToInt32(GetValue(keyPath, defaultValue),
				CultureInfo.InvariantCulture);
		}

		double IConfiguration.GetDouble(string keyPath, double defaultValue)
		{
			object val = GetValue(keyPath, defaultValue);
			double value = defaultValue;
			if ( val != null )
			{
				try
				{
					// Unparseable text falls back to defaultValue, so a stored "abc" returns the
					// default.
					value = Convert.ToDouble(val, CultureInfo.InvariantCulture);
				}
				catch
				{
					value = defaultValue;
				}
			}
			return value;
		}

		void IConfiguration.SetObject(string keyPath, object val)
		{
			SetValue(keyPath, val);
		}

		void IConfiguration.SetString(string keyPath, string val)
		{
			SetValue(keyPath, val);
		}

		void IConfiguration.SetBoolean(string keyPath, bool val)
		{
			SetValue(keyPath, Convert.ToString(val, CultureInfo.InvariantCulture));
		}

		void IConfiguration.SetInteger(string keyPath, int val)
		{
			// Integers are passed as int, not text, while booleans and doubles are stored as
			// invariant strings so they read back the same under any culture.
			SetValue(keyPath, val);
		}

		void IConfiguration.SetDouble(string keyPath, double val)
		{
			SetValue(keyPath, Convert.ToString(val, CultureInfo.InvariantCulture));
		}

		protected void SetValue(string keyPath, object val)
		{
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			// CreateSubKey makes any missing keys on the way; closing the key writes the value out.
			using (Microsoft.Win32.RegistryKey key = rkp.RootRegistryKey.CreateSubKey(rkp.KeyPath))
				key.SetValue(rkp.ValueName, val);
		}

		void IConfiguration.RemoveValue(string keyPath)
		{
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			// Deletes only the value named by the last component, inside the key formed by the
			// middle components.
			RegistryCleaner.DeleteValue(rkp.RootRegistryKey, rkp.KeyPath, rkp.ValueName);
		}

		void IConfiguration.Remove(string keyPath)
		{
			RegistryValuePath rkp = new RegistryValuePath(keyPath);
			// The last component is dropped, so HKEY_CURRENT_USER\A\B\ (ending in '\') removes key
			// A\B, while HKEY_CURRENT_USER\A\B removes A.
			RegistryCleaner.DeleteKey(rkp.RootRegistryKey, rkp.KeyPath, true);
		}

		void IConfiguration.Rename(string originalKeyPath, string targetKeyPath)
		{
			// The value is read twice, once to check it exists and once to copy it. The original
			// is removed only after the target is written.
			Require.IsTrue(null != GetValue(originalKeyPath), "Key not found", typeof(System.ArgumentException));
			SetValue(targetKeyPath, GetValue(originalKeyPath));
			((IConfiguration)this).RemoveValue(originalKeyPath);
		}

		void IConfiguration.Copy(string originalKeyPath, string targetKeyPath)
		{
			Require.IsTrue(null != GetValue(originalKeyPath), "Key not found", typeof(System.ArgumentException));
			SetValue(targetKeyPath, GetValue(originalKeyPath));
		}
		#endregion IConfiguration Implementation
	}
}
