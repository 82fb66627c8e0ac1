/*
 * Declares what the document editor's controller and commands need from the view: commands and
 * tool bars, the displayed pages and their page controls, menus and buttons, the film strip, the
 * time line and scrolling, and the dialogs that ask the user to choose files or answer warnings.
 * Because the dialogs sit behind the interface, the controller can ask these questions without
 * referring to the form itself.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.IO;
using Calbelia.Logic;
using Calbelia.Pen.PageEditor;
using Calbelia.UI.Extensions;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The view of the document editor as its controller, its commands and its hosts (the Editor and
	/// the Organizer) see it; DocumentEditorView implements it.
	/// </summary>
	public interface IDocumentEditorView
	{
		DocumentEditorController Controller		{get; set;}
		ICommandManager CommandManager				{get;}
		bool Visible								{get; set;}
		void InitializeCommands();
		void AddToolBar(Control toolBar);
		void Clear();

		//
		// pages
		PageControl SelectedPageControl				{get;}
		PageControl UnselectedPageControl			{get;}
		int SelectedPageControlIndex				{get; set;}
		int[] SelectedPageIndexes					{get;}
		ArrayList DrawingManagerList				{get;}
		int PagesDisplayed							{get; set;}
		void InsertPage(DrawingManager drawingManager, int pageIndex);
		/// <summary>
		/// Takes a document page index and, separately, the index of the page control that shows
		/// that page; the two are different numberings and must not be swapped.
		/// </summary>
		void SelectPage(int pageIndex, int pageControlIndex, bool keepPosition);
		IPage GetPage(int pageIndex);
		/// <summary>
		/// Takes a point in screen coordinates, not client coordinates, and maps it to a page
		/// index.
		/// </summary>
		int GetPageIndexAt(Point screenPoint);

		//
		// menus, buttons and panels
		ContextMenu PreviewContextMenu				{get; set;}
		ContextMenu PageContextMenu					{get; set;}
		ContextMenu FilmStripContextMenu			{get;}
		MenuItem RotateSelectionLeftMenuItem		{get;}
		MenuItem RotateSelectionRightMenuItem		{get;}
		Button NextDocumentButton					{get;}
		Button PreviousDocumentButton				{get;}
		StatusBarPanel ContextualHelpPanel			{get; set;}

		//
		// display
		IFilmStrip FilmStrip						{get;}
		bool FilmStripVisible						{get; set;}
		bool TimeLineVisible						{get; set;}
		ITimeSpanSelector TimeSpanSelector			{get;}
		DocumentEditorView.PreviewStyleType PreviewStyle		{get; set;}
		DocumentEditorView.PreviewStyleType DefaultPreviewStyle	{get; set;}
		PointF ScrollRelativePosition				{get; set;}
		bool VScrollBarVisible						{get;}
		void UpdateUI();
		void UpdateTitle();
		void UpdateStatusBar();
		void UpdateTimeLine();
		void VScrollPage();
		void HScrollPage();
		void VLargeScrollPage(float scrollVal);

		//
		// dialogs
		VersionedFilePath GetFileToSave(string filePath);
		string GetFileToOpen();
		/// <summary>
		/// The message methods return DialogBoxResult rather than the Windows Forms DialogResult,
		/// so callers read the answer without Windows Forms result types.
		/// </summary>
		DialogBoxResult ShowErrorMessage(string message, string title);
		DialogBoxResult ShowTwoChoicesQuestionMessage(string message, string title);
		DialogBoxResult ShowThreeChoicesQuestionMessage(string message, string title);
		bool ShowWarningFileDeleted(string message);
		bool ShowWarningFileChanged(string message);
		Bool ShowWarningPagesModified();
	}
}
