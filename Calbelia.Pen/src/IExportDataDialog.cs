namespace Calbelia.Pen
{
	/// <summary>
	/// The interface that describes the export data dialogs 
	/// in multipage applications
	/// </summary>
	public interface IExportDataDialog
	{
		/// <summary>
		/// True when the user confirmed the dialog.
		/// </summary>
		bool ShowDialog();
		/// <summary>
		/// Page indexes picked for export.
		/// </summary>
		int[] SelectedPageIndexes{get;set;}
		bool UseDocument{get;}
	}
}
