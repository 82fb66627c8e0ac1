using System;
using System.Data;
using System.Text;

using Microsoft.Win32;
using Calbelia.Diagnostics.DesignByContract;
using Environment = Calbelia.Core.Environment;

namespace Calbelia.Profile
{
	/// <summary>
	/// ProductId ProfileId defines unique product id (manufacturer + product name + product version).
	/// It has some default values that represents predefined well known profiles such as :
	/// <list type="bullet">
	/// <item><term><see cref="ProfileRepository.CommonSettings"/></term></item>
	/// <item><term><see cref="ProfileRepository.CurrentProduct"/></term></item>
	/// </list>
	/// </summary>
	public class ProductId
	{
		/// <summary>
		/// These names are the section and entries under which the product identity and install
		/// data are stored.
		/// </summary>
		protected class Constants
		{
			public const string Section = "Product";

			public class Entry
			{
				public const string Manufacturer = "Manufacturer";

				public const string Name = "Name";

				public const string SettingsVersion = "SettingsVersion";

				/// <summary>The installation directory entry name.</summary>
				public const string InstallationDirectory = "InstallDir";

				/// <summary>The product version entry name.</summary>
				public const string ProductVersion = "Version";
			}

			public class Default
			{
				public const string Manufacturer = "Calbelia";
			}

			public class Development
			{
				public const string Name = "Development";
			}

			public class CommonSettings
			{
				public const string Name = "Common Settings";
			}

			public class Remoting1
			{
				public const string Name = "Remoting";
			}

			public class Remoting
			{
				public const string Name = "Remoting.NET";
			}
		}

		#region Static Members
		/// <summary>Gets the unknown product.</summary>
		public static ProductId Unknown
		{
			get
			{
				return new ProductId(Constants.Default.Manufacturer);
			}
		}

		/// <summary>Gets the Common Settings product.</summary>
		public static ProductId CommonSettings
		{
			get
			{
				return new ProductId(Constants.Default.Manufacturer, Constants.CommonSettings.Name);
			}
		}

		/// <summary>Gets the Development product.</summary>
		public static ProductId Development
		{
			get
			{
				return new ProductId(Constants.Default.Manufacturer, Constants.Development.Name);
			}
		}

		public static ProductId Remoting1
		{
			get
			{
				return new ProductId(Constants.Default.Manufacturer, Constants.Remoting1.Name);
			}
		}

		public static ProductId Remoting
		{
			get
			{
				return new ProductId(Constants.Default.Manufacturer, Constants.Remoting.Name);
			}
		}

		/// <summary>
		/// Gets or set the current product id,
		/// that represents the main product's <see cref="ProductId"/>.
		/// </summary>
		public static ProductId Current
		{
			get
			{
				// Double-checked locking: the product is loaded from the common settings file
				// once, on first access.
				if (m_productId == null)
				{
					lock(typeof(ProductId))
					{
						if (m_productId == null)
						{
							m_productId = Load();
						}
					}
				}
				return m_productId;
			}
			set
			{
				lock(typeof(ProductId))
				{
					if (!object.ReferenceEquals(m_productId, value))
					{
						// The cached product-dependent profile stacks are dropped before the new
						// value is stored, so the next access rebuilds them for the new product.
						ProfileRepository.InvalidateProduct();
						m_productId = value;
						// Setting null also deletes the stored "Product" section from the common
						// settings.
						if (value == null)
						{
							ProfileRepository.CommonSettings.RemoveSection(Constants.Section);
						}
					}
				}
			}
		}

		/// <summary>Gets the installation directory location.</summary>
		public static string InstallationDirectory
		{
			get
			{
				// The field is read directly, not through Current, so this does not start a load
				// while no product is set.
				if (m_productId == null)
				{
					return Environment.CurrentAssemblyDirectory;
				}
				Require.IsNotNull(ProductId.Current, "ProductId.Current");
				return ProfileRepository.CurrentProduct.GetValue(null, Constants.Entry.InstallationDirectory, Environment.CurrentAssemblyDirectory);
			}
		}

		/// <summary>Gets the product version.</summary>
		public static string ProductVersion
		{
			get
			{
				if (m_productId == null)
				{
					// The same version string is used as the fallback here and is written by
					// Install.
					return "4.1.852.1";
				}
				Require.IsNotNull(ProductId.Current, "ProductId.Current");
				return ProfileRepository.CurrentProduct.GetValue(null, Constants.Entry.ProductVersion, "4.1.852.1");
			}
		}

		/// <summary>Defines the default product id.</summary>
		public static void SetDefault(ProductId id)
		{
			if (m_productId == null)
			{
				lock(typeof(ProductId))
				{
					if (m_productId == null)
					{
						m_productId = id;
					}
				}
			}
		}

		public static void Install()
		{
			Require.IsNotNull(ProductId.Current, "ProductId.Current");
			// Install writes to the LocalMachine layer, while Uninstall removes from every layer
			// of the current product stack.
			IProfile common = ProfileRepository.CurrentProduct.LocalMachine;
			common.SetValue(null, Constants.Entry.ProductVersion, "4.1.852.1");
		}

		public static void Install(string installationDirectory)
		{
			Require.IsNotNull(ProductId.Current, "ProductId.Current");
			IProfile common = ProfileRepository.CurrentProduct.LocalMachine;
			common.SetValue(null, Constants.Entry.InstallationDirectory, installationDirectory);
			common.SetValue(null, Constants.Entry.ProductVersion, "4.1.852.1");
		}

		public static void Uninstall()
		{
			Require.IsNotNull(ProductId.Current, "ProductId.Current");
			IProfile common = ProfileRepository.CurrentProduct;
			common.RemoveEntry(null, Constants.Entry.InstallationDirectory);
			common.RemoveEntry(null, Constants.Entry.ProductVersion);
		}

		protected static ProductId Load()
		{
			IProfile common = ProfileRepository.CommonSettingsFile;
			return LoadFrom(common);
		}

		protected static ProductId LoadFrom(IProfile profile)
		{
			using (profile.Buffering)
			{
				string manufacturer = profile.GetValue(Constants.Section, Constants.Entry.Manufacturer, string.Empty);
				// A missing or empty manufacturer means no product is recorded, and null is
				// returned.
				if (manufacturer.Length > 0)
				{
					string name = profile.GetValue(Constants.Section, Constants.Entry.Name, string.Empty);
					string version = profile.GetValue(Constants.Section, Constants.Entry.SettingsVersion, string.Empty);
					return new ProductId(manufacturer, name, version);
				}
			}
			return null;
		}

		protected static void Reload()
		{
			lock(typeof(ProductId))
			{
				// Only clears the cached value; the next Current read loads it again from the
				// file.
				m_productId = null;
			}
		}
		#endregion

		/// <summary>Creates a new unknown <see cref="ProductId"/></summary>
		public ProductId() : this(null, null, null)
		{
		}

		/// <summary>Creates a new <see cref="ProductId"/> with the specified manufacturer.</summary>
		/// <param name="manufacturer">The manufacturer name.</param>
		public ProductId(string manufacturer) : this(manufacturer, null, null)
		{
		}

		/// <summary>Creates a new <see cref="ProductId"/> with the specified manufacturer and product name.</summary>
		/// <param name="manufacturer">The manufacturer name.</param>
		/// <param name="name">The product name.</param>
		public ProductId(string manufacturer, string name) : this(manufacturer, name, null)
		{
		}

		/// <summary>Creates a new <see cref="ProductId"/> with the manufacturer, the product name and the settings version.</summary>
		/// <param name="manufacturer">The manufacturer name.</param>
		/// <param name="name">The product name.</param>
		/// <param name="settingsVersion">The settings version.</param>
		public ProductId(string manufacturer, string name, string settingsVersion)
		{
			this.m_manufacturer = manufacturer;
			this.m_name = name;
			this.m_settingsVersion = settingsVersion;
		}

		/// <summary>Returns the hash code for this instance.</summary>
		/// <returns>A 32-bit signed integer that represents the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the string form, to match Equals.
			return (this.ToString()).GetHashCode();
		}

		/// <summary>Gets a value indicating whether another instance is equal to this instance.</summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns><see langword="true"/> if equal; <see langword="false"/> otherwise.</returns>
		/// <remarks>The equality is true if both instances have the same string representation.</remarks>
		public override bool Equals(object obj)
		{
			if (!(obj is ProductId))
			{
				return false;
			}
			// Two IDs are equal when their string forms match, so any IDs with an empty
			// manufacturer are equal to each other.
			return (this.ToString() == obj.ToString());
		}

		/// <summary>
		/// Converts this instance to an equivalent <see cref="string"/>
		/// where the name and version are appended to the manufacturer.
		/// For example, if the manufacturer is "Calbelia", the name is "Game Software"
		/// and the version is "1.0.0", the generated string is "Calbelia\Game Software\1.0.0\".
		/// The manufacturer is always the first element of the returned <see cref="string"/>.
		/// </summary>
		/// <returns>A string representation of this instance.</returns>
		public override string ToString()
		{
			// The version is only written after a name, and a missing manufacturer gives an empty
			// string whatever the other parts are.
			if (this.m_manufacturer == null || this.m_manufacturer.Length == 0)
			{
				return string.Empty;
			}
			else
			{
				StringBuilder sb = new StringBuilder(this.m_manufacturer, 256);
				if (this.m_name != null && this.m_name.Length > 0)
				{
					sb.Append('\\');
					sb.Append(this.m_name);
					if (this.m_settingsVersion != null && this.m_settingsVersion.Length > 0)
					{
						sb.Append('\\');
						sb.Append(this.m_settingsVersion);
					}
				}
				if (sb.Length > 0)
				{
					sb.Append('\\');
				}
				return sb.ToString();
			}
		}

		/// <summary>Gets the manufacturer defined by this instance.</summary>
		public string Manufacturer
		{
			get
			{
				return this.m_manufacturer;
			}
		}

		/// <summary>Gets the product name defined by this instance.</summary>
		public string Name
		{
			get
			{
				return this.m_name;
			}
		}

		/// <summary>Gets the settings version defined by this instance.</summary>
		public string SettingsVersion
		{
			get
			{
				return this.m_settingsVersion;
			}
		}

		public void Save()
		{
			IProfile common = ProfileRepository.CommonSettingsFile;
			this.SaveTo(common);
		}

		public void SaveTo(IProfile profile)
		{
			using (profile.Buffering)
			{
				// Null fields are passed through, which removes those entries from the profile.
				profile.SetValue(Constants.Section, Constants.Entry.Manufacturer, this.m_manufacturer);
				profile.SetValue(Constants.Section, Constants.Entry.Name, this.m_name);
				profile.SetValue(Constants.Section, Constants.Entry.SettingsVersion, this.m_settingsVersion);
			}
		}

		/// <summary>The current product id.</summary>
		private static ProductId m_productId = null;

		public string m_manufacturer;

		public string m_name;

		public string m_settingsVersion;
	}
}
