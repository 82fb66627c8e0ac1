/*
 * Identifies a profile by a principal and an optional product, and derives its string form,
 * equality and hash from that text. ConfigProfileId instead identifies the runtime's system
 * configuration file by its path and has no siblings.
 */
namespace Calbelia.Profile
{
using System;
using System.Text;
using System.Globalization;

/// <summary>
/// Identifies a profile.
/// </summary>
public class ProfileId
{
	/// <summary>Constructor for an inactive profile associated with no product.</summary>
	public ProfileId(Principal principal) { 
		m_principal = principal; 
	}

	/// <summary>Constructor for a profile associated with a product.</summary>
	public ProfileId(Principal principal, ProductId productId) { 
		m_principal = principal; 
		m_productId = productId; 
	}

	/// <summary>
	/// Hash code
	/// </summary>
	public override int GetHashCode()
	{
		// Hashes the same case-insensitive text that Equals compares, so ids that are equal under
		// Equals hash alike.
		return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ToString());
	}

	/// <summary>
	/// String identifying the profile natively.
	/// </summary>
	public override string ToString()
	{
		// The result is the principal's text, plus '!' and the product id when that id is non-null
		// and non-empty; principal text A with product B gives "A!B".
		StringBuilder builder = new StringBuilder(m_principal.ToString(), 256);

		if(m_productId != null)
		{
			string id = m_productId.ToString();
			if(id.Length > 0)
			{
				builder.Append('!');
				builder.Append(id);
			}
		}

		return builder.ToString();
	}

	/// <summary>
	/// Compares two profile ids.
	/// </summary>
	/// <param name="obj">ProfileId</param>
	/// <returns>true or false.</returns>
	public override bool Equals(object obj)
	{
		ProfileId profileId = obj as ProfileId;

		// Compares ToString() text ignoring case, so a ConfigProfileId compares by its path.
		return (profileId != null) && (0 == String.Compare(ToString(), profileId.ToString(), true, CultureInfo.InvariantCulture));
	}

///<summary>Getters</summary>
	public virtual Principal Principal { get { return m_principal; } }
	public virtual ProductId ProductId { get { return m_productId; } }
	public virtual ProfileId CreateSibling(Principal principal)
	{
		// The same principal returns this instance; a different one gets a new id with the same
		// product.
		if(principal != m_principal)
			return new ProfileId(principal, m_productId);
		return this;
	}
	
#region fields
	Principal m_principal;
	ProductId m_productId;
#endregion
}


/// <summary>
/// Identifies a configuration profile (i.e. find in the system wide configuration file).
/// </summary>
public class ConfigProfileId : ProfileId
{
	/// <summary>
	/// The principal is always Unknown, and the id's text is the system configuration file path.
	/// </summary>
	public ConfigProfileId() : base(Principal.Unknown) {}

	/// <summary>
	/// String identifying the profile natively.
	/// </summary>
	public override string ToString()
	{
		return Path;
	}

	public override ProfileId CreateSibling(Principal principal)
	{
		throw new NotSupportedException();
	}

	public string Path { get { return System.Runtime.InteropServices.RuntimeEnvironment.SystemConfigurationFile; } }
}
}
