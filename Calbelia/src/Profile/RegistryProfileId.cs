using System;
using System.Text;

using Microsoft.Win32;

namespace Calbelia.Profile
{
	/// <summary>
	/// Identifies a profile stored in the registry: a root key (by default
	/// "Software\&lt;manufacturer&gt;\&lt;product&gt;\&lt;version&gt;\") in the hive of the principal.
	/// </summary>
	public class RegistryProfileId : ProfileId
	{
		private readonly string m_rootKey;

		public RegistryProfileId(Principal principal, ProductId productId) : base(principal, productId)
		{
			m_rootKey = @"Software\" + (productId == null ? string.Empty : productId.ToString());
		}

		/// <summary>A profile under the given key, relative to the hive of the principal.</summary>
		public RegistryProfileId(Principal principal, string rootKey) : base(principal)
		{
			m_rootKey = rootKey.EndsWith(@"\") ? rootKey : rootKey + @"\";
		}

		private RegistryProfileId(Principal principal, RegistryProfileId id) : base(principal, id.ProductId)
		{
			m_rootKey = id.m_rootKey;
		}

		/// <summary>The key of the profile, relative to its hive, ending with a backslash.</summary>
		public string RootKey
		{
			get { return m_rootKey; }
		}

		/// <summary>
		/// HKEY_LOCAL_MACHINE for the machine-wide principals (LocalMachine, AllUsers),
		/// HKEY_CURRENT_USER for the others.
		/// </summary>
		public RegistryKey Hive
		{
			get
			{
				switch (Principal)
				{
					case Principal.LocalMachine:
					case Principal.AllUsers:
						return Registry.LocalMachine;
					default:
						return Registry.CurrentUser;
				}
			}
		}

		public override ProfileId CreateSibling(Principal principal)
		{
			if (principal == Principal)
			{
				return this;
			}
			return new RegistryProfileId(principal, this);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(Principal.ToString(), 256);
			sb.Append('!');
			sb.Append(m_rootKey);
			return sb.ToString();
		}
	}
}
