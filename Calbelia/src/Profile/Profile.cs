/*
 * Holds the ProfileId given at construction and exposes it as Id; GlobalSection names the sections
 * shared across products.
 */
namespace Calbelia.Profile
{
/// <summary>Common base class to allm IProfile implementations.</summary>
public abstract class Profile : BaseProfile
{
	protected Profile(ProfileId id) { m_id = id; }

	public override ProfileId Id { get { return m_id; } }

	/// <summary>Sections shared by the products.</summary>
	public class GlobalSection
	{
		/// <summary>The product's general settings (culture, brand, version...), the same key
		/// Calbelia.Pen.Configuration reads as "Settings\".</summary>
		public const string Lolikit = "Settings";
	}

#region fields
	/// <summary>
	/// Set only by the constructor.
	/// </summary>
	ProfileId m_id;
#endregion
}
}
