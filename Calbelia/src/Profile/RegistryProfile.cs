using System;

using Microsoft.Win32;

namespace Calbelia.Profile
{
	/// <summary>
	/// A profile stored in the registry: a section is a subkey of the root key (a null or empty
	/// section is the root key itself; "A\B" is a nested subkey) and an entry is a value of it.
	/// </summary>
	public class RegistryProfile : Profile
	{
		#region Static Members
		public static RegistryProfile GetLocalMachine(ProductId productId)
		{
			return new RegistryProfile(new RegistryProfileId(Principal.LocalMachine, productId));
		}

		public static RegistryProfile GetCurrentUser(string rootKey)
		{
			return new RegistryProfile(new RegistryProfileId(Principal.CurrentUser, rootKey));
		}
		#endregion

		public RegistryProfile(RegistryProfileId id) : base(id)
		{
		}

		private RegistryProfileId RegistryId
		{
			get { return (RegistryProfileId)Id; }
		}

		#region IProfile Members
		/// <summary>A null value removes the entry.</summary>
		public override void SetValue(string section, string entry, object value)
		{
			if (value == null)
			{
				RemoveEntry(section, entry);
				return;
			}
			using (RegistryKey key = RegistryId.Hive.CreateSubKey(GetKeyPath(section)))
			{
				key.SetValue(entry, value);
			}
		}

		public override object GetValue(string section, string entry)
		{
			using (RegistryKey key = OpenKey(section, false))
			{
				return (key == null) ? null : key.GetValue(entry);
			}
		}

		public override void RemoveEntry(string section, string entry)
		{
			using (RegistryKey key = OpenKey(section, true))
			{
				if (key != null)
				{
					key.DeleteValue(entry, false);
				}
			}
		}

		public override string[] GetEntries(string section)
		{
			using (RegistryKey key = OpenKey(section, false))
			{
				return (key == null) ? new string[0] : key.GetValueNames();
			}
		}

		public override void RemoveSection(string section)
		{
			if (OpenKeyExists(section))
			{
				RegistryId.Hive.DeleteSubKeyTree(GetKeyPath(section));
			}
		}

		public override string[] GetSections()
		{
			using (RegistryKey key = OpenKey(null, false))
			{
				return (key == null) ? new string[0] : key.GetSubKeyNames();
			}
		}

		/// <summary>The sections are nested keys here: the subkeys of rootSection, as full section paths.</summary>
		public override string[] GetSections(string rootSection)
		{
			using (RegistryKey key = OpenKey(rootSection, false))
			{
				string[] sections = (key == null) ? new string[0] : key.GetSubKeyNames();
				for (int i = 0; i < sections.Length; i++)
				{
					sections[i] = rootSection + "\\" + sections[i];
				}
				return sections;
			}
		}
		#endregion

		internal override IProfile Create(ProfileId id)
		{
			return new RegistryProfile((RegistryProfileId)id);
		}

		private string GetKeyPath(string section)
		{
			string path = RegistryId.RootKey;
			if (section != null && section.Length > 0)
			{
				path += section;
			}
			return path.TrimEnd('\\');
		}

		private RegistryKey OpenKey(string section, bool writable)
		{
			return RegistryId.Hive.OpenSubKey(GetKeyPath(section), writable);
		}

		private bool OpenKeyExists(string section)
		{
			using (RegistryKey key = OpenKey(section, false))
			{
				return key != null;
			}
		}
	}
}
