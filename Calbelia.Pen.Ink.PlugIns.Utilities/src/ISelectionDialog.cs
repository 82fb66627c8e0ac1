namespace Calbelia.Pen.Ink.PlugIns.Utilities
{
	/// <summary>
	/// The dialog a SelectionHelper asks which pages of a document to export; its members are
	/// those of Calbelia.Pen.IExportDataDialog.
	/// </summary>
	public interface ISelectionDialog : Calbelia.Pen.IExportDataDialog
	{
	}
}
