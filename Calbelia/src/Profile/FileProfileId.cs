using System;
using System.IO;
using System.Text;
using System.Globalization;

using Microsoft.Win32;
using Calbelia.Diagnostics.DesignByContract;
using Environment = Calbelia.Core.Environment;

namespace Calbelia.Profile
{
	/// <summary>
	/// Represents an <see cref="ProfileId"/> implementation that use files to store profiles.
	/// </summary>
	public abstract class FileProfileId : ProfileId
	{
		private string m_relPath;
		private string m_path;

		/// <summary>Gets a value indicating the default file name extension.</summary>
		public abstract string DefaultExtension
		{
			get;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileProfileId"/> class
		/// using the specified <see cref="Principal"/> and product ID.
		/// </summary>
		/// <param name="principal">The security object that defines the principal.</param>
		/// <param name="productId">The product ID.</param>
		public FileProfileId(Principal principal, ProductId productId) : base(principal, productId)
		{
			// The file name is the product name with spaces removed plus the extension, e.g.
			// "Common Settings" with ".ini" gives "CommonSettings.ini". DefaultExtension is
			// virtual, so it is read here before the derived constructor body runs; overrides must
			// not depend on derived fields.
			this.m_relPath =
				this.ProductId.Name.Replace(" ", string.Empty)
					+ this.DefaultExtension;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileProfileId"/> class using 
		/// the specified <see cref="Principal"/>, product ID and relative path.
		/// </summary>
		/// <param name="principal">The security object that defines the principal.</param>
		/// <param name="productId">The product ID.</param>
		/// <param name="relPath">The relative path from the root directory of the profile.</param>
		public FileProfileId(Principal principal, ProductId productId, string relPath)
			: base(principal, productId)
		{
			this.m_relPath = this.AddExtension(relPath);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileProfileId"/> class 
		/// using the specified <see cref="Principal"/>, product ID and relative path.
		/// </summary>
		/// <param name="principal">The security object that defines the principal.</param>
		/// <param name="relPath">The relative path from the root directory of the profile.</param>
		public FileProfileId(Principal principal, string relPath) : base(principal)
		{
			this.m_relPath = this.AddExtension(relPath);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileProfileId"/> class 
		/// using the specified path.
		/// </summary>
		/// <param name="path">The file path.</param>
		/// <remarks>
		/// <para>The principal is determined by looking at the path.</para>
		/// <para>The product id is determined by looking at the root directories (at runtime).</para>
		/// </remarks>
		public FileProfileId(string path) : base(GetPrincipal(path))
		{
			// The principal is found from the path first, so the root directory stripped here
			// matches the prefix that GetPrincipal matched.
			this.m_relPath = this.GetRelPathFromPath(AddExtension(path));
		}

		/// <summary>Returns a <see cref="string"/> that represents the ID.</summary>
		/// <returns>A <see cref="string"/> that represents the ID.</returns>
		public override string ToString()
		{
			// The string form is the principal, '!', then the relative path, e.g.
			// "AllUsers!Product.ini" if the principal prints as "AllUsers".
			StringBuilder sb = new StringBuilder(this.Principal.ToString(), 256);
			sb.Append('!');
			sb.Append(this.m_relPath);
			return sb.ToString();
		}

		/// <summary>Gets the absolute path of the profile.</summary>
		public string Path
		{
			get
			{
				// The path is built once and cached; later changes to the environment directories
				// or to the installed location are not picked up by this instance.
				if (this.m_path == null)
				{
					StringBuilder sb = new StringBuilder(GetRootDirectory(this.Principal, this.ProductId), 256);
					// LocalMachine files sit directly in the installation directory, while every
					// other principal adds the product ID folder, e.g. "Calbelia\Common Settings\"
					// before the relative path.
					if (this.Principal == Calbelia.Profile.Principal.LocalMachine)
					{
						sb.Append(this.m_relPath);
					}
					else
					{
						if (this.ProductId != null)
						{
							sb.Append(this.ProductId.ToString());
						}
						sb.Append(this.m_relPath);
					}
					this.m_path = sb.ToString();
				}
				return this.m_path;
			}
		}

		private FileProfileId(Principal principal, FileProfileId id) : this(principal, id.ProductId, id.RelPath)
		{
		}

		// Gets the relative path of the profile.
		protected string RelPath
		{
			get
			{
				return this.m_relPath;
			}
		}

		protected string GetRelPathFromPath(string path)
		{
			// An unknown principal has an empty root, so the whole path is kept as the relative
			// path.
			if (this.Principal == Principal.Unknown)
			{
				return path;
			}

			string rootDir = GetRootDirectory(this.Principal, this.ProductId);
			CompareInfo ci = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;
			// This assumes the path starts with the root directory; GetPrincipal only picks a
			// principal whose directory is a case-insensitive prefix of the path.
			return path.Substring(rootDir.Length);
		}

		protected string AddExtension(string path)
		{
			string extension = System.IO.Path.GetExtension(path);
			// Only a path with no extension gets the default one, so "data" becomes "data.ini" but
			// "data.cfg" is kept as is.
			if (extension.Length == 0)
			{
				return path + this.DefaultExtension;
			}
			return path;
		}

		/// <summary>Checks the product ID is not empty.</summary>
		/// <param name="productId">The product ID to check.</param>
		protected static void CheckNotEmpty(ProductId productId)
		{
			Require.IsNotNull(productId, "productId", "product id should not be null", typeof(ProfileException));
			Require.IsNotEmpty(productId.ToString(), "productId", "product id should not be empty", typeof(ProfileException));
		}

		// Gets the root directory
		protected static string GetRootDirectory(Principal principal, ProductId productId)
		{
			// Every principal but Unknown and LocalMachine needs a non-empty product ID, because
			// its path includes the product folder.
			switch (principal)
			{
				case Principal.Unknown:
					return string.Empty;

				case Principal.CurrentUser:
					CheckNotEmpty(productId);
					return Environment.CurrentUserDataDirectory;

				case Principal.LocalCurrentUser:
					CheckNotEmpty(productId);
					return Environment.LocalCurrentUserDataDirectory;

				case Principal.DefaultUser:
					CheckNotEmpty(productId);
					return Environment.DefaultUserDataDirectory;

				case Principal.LocalDefaultUser:
					CheckNotEmpty(productId);
					return Environment.LocalDefaultUserDataDirectory;

				case Principal.AllUsers:
					CheckNotEmpty(productId);
					return Environment.AllUsersDataDirectory;

				case Principal.LocalMachine:
					// LocalMachine resolves through ProductId.InstallationDirectory, which falls
					// back to the current assembly directory while no product is set.
					return ProductId.InstallationDirectory;

				default:
					CheckNotEmpty(productId);
					return Environment.LocalCurrentUserDataDirectory;
			}
		}

		protected static Principal GetPrincipal(string path)
		{
			// The checks run in a fixed order and the first prefix match wins, so when one data
			// directory lies inside another the outer one must come later.
			CompareInfo ci = System.Globalization.CultureInfo.InvariantCulture.CompareInfo;
			if (ci.IndexOf(path, Environment.CurrentUserDataDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.CurrentUser;
			}
			if (ci.IndexOf(path, Environment.LocalCurrentUserDataDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.LocalCurrentUser;
			}
			if (ci.IndexOf(path, Environment.DefaultUserDataDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.DefaultUser;
			}
			if (ci.IndexOf(path, Environment.LocalDefaultUserDataDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.LocalDefaultUser;
			}
			if (ci.IndexOf(path, Environment.AllUsersDataDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.AllUsers;
			}
			// A path under the current process directory is taken as LocalMachine.
			if (ci.IndexOf(path, Environment.CurrentProcessDirectory, CompareOptions.IgnoreCase) == 0)
			{
				return Principal.LocalMachine;
			}
			return Principal.Unknown;
		}
	}
}
