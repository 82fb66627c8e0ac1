using System.Windows.Forms;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Shows the page setup dialog (paper, orientation, margins) on the page setup's document.
	/// On Cancel the page setup is put back as it was.
	/// </summary>
	public class PageSetupManager : IPageSetupManager
	{
		public PageSetup CustomizePageSetup(PageSetup pageSetup)
		{
			PageSetupState state = pageSetup.Save();
			using (PageSetupDialog dialog = new PageSetupDialog())
			{
				dialog.Document = pageSetup.PrintDocument;
				dialog.AllowPrinter = PrintManager.Available;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					pageSetup.Restore(state);
				}
			}
			return pageSetup;
		}
	}
}
