#region Using Directives

using System.Collections;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Collection of rules: the parameterless constructor (empty collection; also used by the
	/// XmlSerializer before it sets Rules).
	/// </summary>
	public partial class RuleCollection
	{
		public RuleCollection()
		{
			m_rules = new ArrayList();
		}
	}
}
