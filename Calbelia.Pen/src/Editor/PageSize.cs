using System.Drawing;
using System.Drawing.Printing;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// PageSize represents the different physical size of paper.
	/// </summary>
	/// <remarks>
	/// Enumeration constants are the same as in System.Drawing.Printing.PaperKind
	/// </remarks>
	public enum PageSize
	{
		/// <summary>Indicates A4 physical paper size</summary>
		A4 = 9,		
		/// <summary>Indicates A5 physical paper size</summary>
		A5 = 11,
		/// <summary>Indicates A6 physical paper size</summary>
		A6 = 70,
		/// <summary>Indicates Letter physical paper size</summary>
		Letter = 1,
		/// <summary>Indicates Legal physical paper size</summary>
		Legal = 5,
		/// <summary>Indicates Executuve physical paper size</summary>
		Executive = 7
	}
}
