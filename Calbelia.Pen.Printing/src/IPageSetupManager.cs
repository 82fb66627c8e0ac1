namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Lets the user change a page setup; returns the page setup to use.
	/// </summary>
	public interface IPageSetupManager
	{
		PageSetup CustomizePageSetup(PageSetup pageSetup);
	}
}
