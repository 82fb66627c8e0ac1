using System.Collections;

namespace Calbelia.Pen.Lexicons
{
	public partial class LexiconsConfig
	{
		/// <summary>
		/// Creates an empty LexiconsConfig (also used by XmlSerializer).
		/// </summary>
		public LexiconsConfig()
		{
			m_applications = new ArrayList();
		}
	}
}
