/*
 * Adapts a Validator to IValidate; the explicit Validate(url) only forwards to the wrapped
 * instance and is reachable only through the interface.
 */
namespace Calbelia.Persistence
{
using Calbelia.Xml;

public class XmlValidator : IValidate
{
	Validator m_validator;

	public XmlValidator(Validator validator){ m_validator = validator; }

#region IValidate Members
	/// <summary>
	/// See Calbelia.Persistence.IValidate specification.
	/// </summary>
	bool IValidate.Validate(string url){ return m_validator.Validate(url); }
#endregion
}
}
