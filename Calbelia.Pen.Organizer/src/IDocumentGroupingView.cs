namespace Calbelia.Pen.Organizer
{
	using System.Windows.Forms;

	using Calbelia.Pen;
	using Calbelia.Pen.DocumentEditor;
	using Calbelia.Pen.Ink.HandwrittenData;

	/// <summary>
	/// Dialog in which the user picks the document or folder a grouping goes to.
	/// </summary>
	public interface IDocumentGroupingView
	{
		#region Methods

		/// <summary>
		/// Shows the dialog to let User choose where to group the document
		/// </summary>
		void Show();
		
		/// <summary>
		/// Shows the dialog modally, in order to get the DialogResult
		/// </summary>
		DialogResult ShowDialog( IWin32Window parentWindow );

		/// <summary>
		/// Hides the dialog from which User chooses where to group the document
		/// </summary>
		void Hide();

		/// <summary>
		/// Clears document and page views, triggers <c>PagesSelected</c> event while it's at it
		/// </summary>
		void Clear();

		/// <summary>
		/// Adds a document to the view, document may or may not be an item of the current repository
		/// </summary>
		/// <param name="document">Document to add</param>
		void AddDocument( IDocument document );

		/// <summary>
		/// Adds a page to document view
		/// </summary>
		/// <param name="page">Page to add</param>
		void AddPage( IPage page );

		/// <summary>
		/// Insert's a page to document view
		/// </summary>
		/// <param name="pageIndex">Zero-based index where page is to be inserted</param>
		/// <param name="page">Page to insert</param>
		void InsertPage( IPage page, int pageIndex );

		/// <summary>
		/// Removes a page from time document view
		/// </summary>
		/// <param name="pageIndex">Zero-based index of the page to remove</param>
		void RemovePage( int pageIndex );
		
		#endregion

		#region Properties

		/// <summary>
		/// Depending on selection mode, user might have to specify where to group the document
		/// </summary>
		bool AskMeWhereToGroupTentative
		{
			// Tentative form of the flag; whether it asks depends on the selection mode.
			get;
			set;
		}

		/// <summary>
		/// Asks unconditionnally for a document to group a document to
		/// </summary>
		bool AskMeWhereToGroup
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the file path of the document user decides to group to.
		/// </summary>
		string RecipientDocumentPath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the path of the folder where user wants to save the new group of documents
		/// </summary>
		string RecipientFolderPath
		{
			get;
			set;
		}

		/// <summary>
		/// Name of the document picked in the dialog.
		/// </summary>
		string SelectedDocumentName
		{
			get;
		}

		/// <summary>
		/// Documents to be grouped into the recipient, leaving out the recipient itself.
		/// </summary>
		IDocument[] NonRecipientDocuments
		{
			get;
		}

		IDocument RecipientDocument
		{
			get;
		}

		/// <summary>
		/// Shows the pages of the selected document.
		/// </summary>
		FilmStrip FilmStrip
		{
			get;
		}

		ComboBox FileComboBox
		{
			get;
		}

		#endregion
	}
}
