/*
 * A Windows Forms text box whose background color may be set to a transparent color.
 */
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration
{
    public class CustomTextBox : TextBox
    {
        public CustomTextBox()
            : base()
        {
            // Without this style, assigning a transparent BackColor throws an ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
