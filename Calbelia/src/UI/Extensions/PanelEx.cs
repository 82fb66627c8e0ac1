using System;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Panel that paints double-buffered, for drawing surfaces that repaint often (the page
	/// view of the editor): the background and the Paint handlers are drawn off screen and
	/// shown at once, so the panel does not flicker.
	/// </summary>
	public class PanelEx : System.Windows.Forms.Panel
	{
		public PanelEx()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw, true);
		}
	}
}
