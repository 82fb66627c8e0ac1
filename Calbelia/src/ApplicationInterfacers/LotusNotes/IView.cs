using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Provides access to a Lotus Notes View
	/// </summary>
	public interface IView : IDisposable
	{
		/// <summary>
		///	Returns the document count in the current view
		/// </summary>
		int DocumentsCount
		{
			get;
		}
		/// <summary>
		/// The index range runs against DocumentsCount.
		/// </summary>
		IDocument GetDocument(int index);
		/// <summary>
		/// Together with NbSkippedDocuments, this reports the outcome of an import over the view.
		/// </summary>
		int NbImportedDocuments
		{
			get;
		}
		int NbSkippedDocuments
		{
			get;
		}
	}
}
