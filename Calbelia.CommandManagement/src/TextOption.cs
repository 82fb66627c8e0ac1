using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// A label-like control (readonly and no border) that reacts to
	/// the <b>Click</b> event.
	/// </summary>
	public class TextOption : Control
	{
		/// <summary>
		/// Just makes a click the text option.
		/// </summary>
		public void Choose()
		{
			// Raises Click with null event args, so Click handlers must accept a null e.
			OnClick (null);
		}
	}
}
