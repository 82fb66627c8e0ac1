using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Printing as the Editor and the Organizer use it: the documents to print, the page shown,
	/// and the print, page setup and preview actions.
	/// </summary>
	public interface IPrint
	{
		IDocument[] Documents { set; }
		int CurrentPageIndex { set; }
		bool PrinterAvailable { get; }
		void Print();
		void PageSetup();
		void PrintPreview();
	}
}
