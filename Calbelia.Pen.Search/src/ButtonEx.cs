using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for ButtonEx.
	/// </summary>
	public class ButtonEx : Button
	{
		public ButtonEx() 
		{
			// System style lets Windows draw the button with the current visual theme.
			FlatStyle = FlatStyle.System;
		}
	}
}
