using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Profile
{
	/// <summary>
	/// Represents an <see cref="ProfileId"/> implementation that use INI files to store profiles.
	/// </summary>
	public class IniProfileId : FileProfileId
	{
		/// <summary>
		/// Used as the default extension for every constructor that builds or completes a relative
		/// path.
		/// </summary>
		private const string DotIni = ".ini";

		public IniProfileId(Principal principal, ProductId productId) : base(principal, productId)
		{
		}

		public IniProfileId(Principal principal, ProductId productId, string fileName) : base(principal, productId, fileName)
		{
		}

		public IniProfileId(Principal principal, string relPath) : base(principal, relPath)
		{
		}

		public IniProfileId(string path) : base(path)
		{
		}

		/// <summary>Gets the default file name extension for the profile.</summary>
		public override string DefaultExtension
		{
			get
			{
				return IniProfileId.DotIni;
			}
		}

		/// <summary>Creates an <see cref="IniProfileId"/> instance with the same product ID and relative path.</summary>
		/// <param name="principal">
		///		The security object that defines the principal, one of the <see cref="Principal"/> values.
		///	</param>
		/// <returns>
		///		An <see cref="IniProfileId"/> instance with the same product ID and relative path
		///		as this one but the new <paramref name="principal"/>.
		///	</returns>
		public override ProfileId CreateSibling(Principal principal)
		{
			return new IniProfileId(principal, this);
		}

		private IniProfileId(Principal principal, IniProfileId id) : base(principal, id.ProductId, id.RelPath)
		{
		}
	}
}
