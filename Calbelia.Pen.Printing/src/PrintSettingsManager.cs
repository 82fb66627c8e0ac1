using System.Windows.Forms;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Shows the print dialog (printer, range, copies) on the settings' document and sets the
	/// Action from the answer: Print on OK, Cancel otherwise. The current page can be chosen as
	/// the range only when one document is printed.
	/// </summary>
	public class PrintSettingsManager : IPrintSettingsManager
	{
		public PrintSettings CustomizePrintSettings(PrintSettings printSettings, bool multiDoc)
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.Document = printSettings.PrintDocument;
				dialog.AllowSomePages = true;
				dialog.AllowCurrentPage = !multiDoc;
				dialog.AllowSelection = !multiDoc;
				printSettings.Action = dialog.ShowDialog() == DialogResult.OK ? PrintSettings.ActionEnum.Print : PrintSettings.ActionEnum.Cancel;
			}
			return printSettings;
		}
	}
}
