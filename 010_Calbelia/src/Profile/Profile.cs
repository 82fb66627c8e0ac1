namespace Calbelia.Profile
{
/// <summary>Common base class to allm IProfile implementations.</summary>
public abstract class Profile : BaseProfile
{
	protected Profile(ProfileId id) { m_id = id; }

	public override ProfileId Id { get { return m_id; } }

#region fields
	ProfileId m_id;
#endregion
}
}
