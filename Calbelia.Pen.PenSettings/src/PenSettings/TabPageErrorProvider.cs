using System.Windows.Forms;

namespace Calbelia.Pen.PenSettings
{
	/// <summary>
	/// The dialog's error provider. Mono's ErrorProvider puts its icon window into the control's
	/// parent, and a TabControl takes only tab pages, so the designer's per-control settings for
	/// the tab pages (which carry no error text) are skipped; every other control is served as
	/// usual.
	/// </summary>
	public class TabPageErrorProvider : ErrorProvider
	{
		public new void SetError(Control control, string value)
		{
			if (!(control is TabPage)) base.SetError(control, value);
		}

		public new void SetIconAlignment(Control control, ErrorIconAlignment value)
		{
			if (!(control is TabPage)) base.SetIconAlignment(control, value);
		}

		public new void SetIconPadding(Control control, int padding)
		{
			if (!(control is TabPage)) base.SetIconPadding(control, padding);
		}
	}
}
