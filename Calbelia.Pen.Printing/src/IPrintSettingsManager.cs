namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Lets the user choose the print settings; the returned settings carry the chosen Action
	/// (Print, Preview or Cancel). multiDoc is true when several documents are printed at once.
	/// </summary>
	public interface IPrintSettingsManager
	{
		PrintSettings CustomizePrintSettings(PrintSettings printSettings, bool multiDoc);
	}
}
