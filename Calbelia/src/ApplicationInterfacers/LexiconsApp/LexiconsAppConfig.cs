namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	using System.Collections;

	/// <summary>
	/// The empty configuration, also the one the XML serializer fills.
	/// </summary>
	public partial class LexiconsAppConfig
	{
		public LexiconsAppConfig()
		{
			m_lexiconsTypes = new ArrayList();
		}
	}
}
