using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Interface for the software configuration manager client.
	/// </summary>
	public interface ISoftwareConfigurationClient
	{
	    /// <summary>
		/// Show the software configuration UI.
		/// </summary>
		void Show();
	}
}
