using System.Collections;

namespace Calbelia.Profile
{
	/// <summary><para>ProfileRepository provides some well known stack of profiles such as :</para>
	/// <list type="bullet">
	/// <item>
	/// <term>
	/// <see cref="CommonSettingsFile"/> : LocalMachine principal ProfileId
	/// defining commons settings (XML file).</term>
	/// </item>
	/// <item>
	/// <term>
	/// <see cref="CommonSettingsRegistry"/> : LocalMachine and CurrentUser principals ProfileId 
	/// defining commons settings (Registry).</term>
	/// </item>
	/// <item>
	/// <term>
	/// <see cref="CommonSettings"/> : ProfileStack containing <see cref="CommonSettingsFile"/> 
	/// and <see cref="CommonSettingsRegistry"/> ProfileIds.</term>
	/// </item>
	/// <item>
	/// <term>
	/// <see cref="CurrentProduct"/> : ProfileId defining the current product settings (Registry).</term>
	/// </item>
	/// <item>
	/// <term>
	/// <see cref="Settings"/> : ProfileStack containing <see cref="CommonSettings"/> 
	/// and <see cref="CurrentProduct"/> ProfileIds, current product settings have the hightest priority.</term>
	/// </item>
	/// </list>
	/// <para>The main profiles are defined by these properties :
	/// (<see cref="CommonSettingsRegistry"/>, <see cref="CommonSettingsFile"/>,
	/// <see cref="CommonSettings"/>, <see cref="CurrentProduct"/>, <see cref="Settings"/>).</para>
	/// </summary>
	public class ProfileRepository
	{
		protected class Constants
		{
			public const string CommonSettings = "CommonSettings";

			public const string CommonSettingsFile = "CommonSettings.File";

			public const string CommonSettingsRegistry = "CommonSettings.Registry";

			public const string CurrentProduct = "CurrentProduct";

			public const string Settings = "Settings";
		}

		public static object SyncRoot
		{
			get
			{
				// The type object serves as the lock shared by every cached profile getter.
				return typeof(ProfileRepository);
			}
		}

		#region Static Members
		static ProfileRepository()
		{
			m_profiles = new Hashtable();
		}

		/// <summary>Gets settings stored in a file (XML file) for LocalMachine principal (installation folder).</summary>
		public static IProfile CommonSettingsFile
		{
			get
			{
				lock(ProfileRepository.SyncRoot)
				{
					IProfile profile = GetProfile(Constants.CommonSettingsFile);
					if (profile != null)
					{
						return profile;
					}
					// Profiles are built at most once under the lock and kept in the table until
					// removed.
					profile = XmlProfile.GetLocalMachine(ProductId.CommonSettings);
					return SetProfile(Constants.CommonSettingsFile, profile);
				}
			}
		}

		/// <summary>Gets settings stored in Registry for LocalMachine + CurrentUser principals.</summary>
		/// <remarks>
		/// The HKEY_CURRENT_USER registry hive is accessed first, 
		/// then if data is not found the HKEY_LOCAL_MACHINE registry hive is accessed.
		/// </remarks>
		public static IProfile CommonSettingsRegistry
		{
			get
			{
				lock(ProfileRepository.SyncRoot)
				{
					IProfile profile = GetProfile(Constants.CommonSettingsRegistry);
					if (profile != null)
					{
						return profile;
					}
					// The CurrentUser registry layer is pushed on top, so it is read first and
					// receives writes.
					ProfileStack stack = new ProfileStack(RegistryProfile.GetLocalMachine(ProductId.CommonSettings));
					stack.Push(Principal.CurrentUser);
					return SetProfile(Constants.CommonSettingsRegistry, stack);
				}
			}
		}

		/// <summary>Gets a <see cref="ProfileStack"/> containing <see cref="CommonSettingsFile"/> and <see cref="CommonSettingsRegistry"/>.</summary>
		public static IProfile CommonSettings
		{
			get
			{
				lock(ProfileRepository.SyncRoot)
				{
					IProfile profile = GetProfile(Constants.CommonSettings);
					if (profile != null)
					{
						return profile;
					}
					// The registry stack is pushed over the file, so registry values win on reads.
					ProfileStack stack = new ProfileStack(CommonSettingsFile);
					stack.Push(CommonSettingsRegistry);
					return SetProfile(Constants.CommonSettings, stack);
				}
			}
		}
		
		/// <summary>Gets settings stored in Registry for LocalMachine + CurrentUser principals using the product's ProductId.</summary>
		/// <remarks>
		/// The HKEY_CURRENT_USER registry hive is accessed first, 
		/// then if data is not found the HKEY_LOCAL_MACHINE registry hive is accessed.
		/// </remarks>
		public static IProfile CurrentProduct
		{
			get
			{
				lock(ProfileRepository.SyncRoot)
				{
					IProfile profile = GetProfile(Constants.CurrentProduct);
					if (profile != null)
					{
						return profile;
					}
					ProductId productId = ProductId.Current;
					// With no current product there is no product stack, and nothing is cached, so
					// a later read tries again.
					if (productId == null)
					{
						return null;
					}
					ProfileStack stack = new ProfileStack(RegistryProfile.GetLocalMachine(productId));
					stack.Push(Principal.CurrentUser);
					return SetProfile(Constants.CurrentProduct, stack);
				}
			}
		}

		/// <summary>Gets a <see cref="ProfileStack"/> containing <see cref="CommonSettings"/> and <see cref="CurrentProduct"/> profiles.</summary>
		/// <remarks><see cref="ProductId.Current"/> profile has the hightest priority.</remarks>
		public static IProfile Settings
		{
			get
			{
				lock(ProfileRepository.SyncRoot)
				{
					IProfile profile = GetProfile(Constants.Settings);
					if (profile != null)
					{
						return profile;
					}
					IProfile product = CurrentProduct;
					if (product == null)
					{
						// With no product the common settings are returned but not cached under
						// Settings.
						return CommonSettings;
					}
					ProfileStack stack = new ProfileStack(CommonSettings);
					stack.Push(product);
					return SetProfile(Constants.Settings, stack);
				}
			}
		}
		#endregion

		/// <summary>
		/// Resets the properties relative to the product.
		/// </summary>
		/// <remarks>
		/// This method is called by <see cref="ProductId.Current"/> setter.
		/// </remarks>
		internal static void InvalidateProduct()
		{
			lock(ProfileRepository.SyncRoot)
			{
				// Only the product-dependent entries are dropped; the common settings stay cached.
				m_profiles.Remove(Constants.CurrentProduct);
				m_profiles.Remove(Constants.Settings);
			}
		}

		private static IProfile GetProfile(string name)
		{
			return m_profiles[name] as IProfile;
		}

		private static IProfile SetProfile(string name, IProfile profile)
		{
			m_profiles[name] = profile;
			return profile;
		}

		private static Hashtable m_profiles;
	}
}
