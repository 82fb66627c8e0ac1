using Calbelia.PlugIns;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.Utilities
{
	/// <summary>
	/// Turns the selection a host passes to a plug-in into the documents to export.
	/// </summary>
	public interface ISelectionHelper
	{
		/// <summary>
		/// Returns the selection to export, or null when there is nothing to export (empty
		/// selection, or the user cancelled the page dialog).
		/// </summary>
		ISelection GetActualSelection(ISelection selection);

		/// <summary>
		/// As GetActualSelection(selection); when only some pages of a document are exported, a
		/// given export context is replaced by one that forbids saving the document in place.
		/// </summary>
		ISelection GetActualSelection(ISelection selection, ref IExportContext exportContext);
	}
}
