/*
 * Drives a pen document editor. It holds the open document, pushes it into the view (film strip,
 * page controls, preview style) and turns open, close, save and save-as requests into dialogs,
 * persistence calls and file-access locks. Saving goes through SaveDocument, which may turn into
 * SaveDocumentAs; it then either serializes directly or, when the access manager manages the file,
 * locks it, serializes and reports the save before unlocking. SomePagesAreModified and
 * DocumentIsModified track unsaved edits and are cleared after a load or a successful save.
 * Change, delete and move notifications for the open path ask the user, then reload, save
 * elsewhere or clear the view, and keep the page layout.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem;
using Calbelia.FileSystem.AccessManager;
using Calbelia.IO;
using Calbelia.Logic;
using Calbelia.Notifications;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.PageEditor;
using Calbelia.UI.Extensions;
using System.IO;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The controller calls View, Persistence and FileAccessManagerClient without null checks, so
	/// all three must be set before any document operation.
	/// </summary>
	public interface IDocumentEditor
	{
		//
		// Managers
		IDocumentEditorView View						{get; set;}
		IDocumentEditorPersistence Persistence			{get; set;}								
		IAccessManager FileAccessManagerClient{get;set;}
		//       
		// UI change
		bool GetUIStateFromUserConfiguration		{get; set;}
		//
		// used to highlight some words in a handwriting
		string[] HighlightedWords					{get; set;}
		//
		// current document
		IDocument Document							{get; set;}
		bool DocumentIsModified						{get; set;}
		int SelectedPageIndex						{get;}
		//events
		event NotificationHandler DocumentModified;
		void OpenDocument();
		void OpenDocument(IDocument document);
		bool AttemptClosingDocument();		
		bool AttemptClosingDocument(bool saveAs);
		bool SaveDocument();
		bool SaveDocumentAs();
		//
		// management of pages
		bool SomePagesAreModified					{get; set;}
		void SelectPage(int pageIndex);		
		void SelectPage(int pageIndex, bool keepPosition);		
		void RemovePage(int pageIndex);
		void UpdatePage(int index, IPage page);		
		IPage GetPage(int pageIndex);

		event NotificationHandler SelectionChanged;		
		bool IsEditor { get; set; }
		/// <summary>
		/// The three engine hooks are empty methods in DocumentEditorController.
		/// </summary>
		void EngineSubscribe();
		void EngineDisposing();
		void EngineDisposed();
	}

	/// <summary>
	/// Summary description for DocumentEditorController.
	/// </summary>
	public class DocumentEditorController : Component, IDocumentEditor, IFileListener
	{
		///////////////////////////////////
		//
		// Begin static attributes and methods
		//
		protected static Log m_trace;
		protected static Log Trace
		{
			get
			{
				return m_trace ?? (m_trace = new Log());
			}
		}
		//
		// End static attributes and methods
		//
		///////////////////////////////////
		
		private IDocumentEditorView m_view;		
		private IDocumentEditorPersistence m_persistence;		
		private IAccessManager m_fileAccessManagerClient;		
		protected bool m_isEditor;		
		protected bool m_getUIStateFromUserConfiguration;
		protected string[] m_highlightedWords;
		private IDocument m_document;
		private bool m_documentIsModified;
		private bool m_somePagesAreModified;
		
		/// <summary>
		/// Defaults: viewer mode, UI state read from the user configuration, and no unsaved edits.
		/// </summary>
		public DocumentEditorController()
		{
			m_isEditor = false;
			m_getUIStateFromUserConfiguration = true;
			m_documentIsModified = false;
			m_somePagesAreModified = false;
		}
		
		public IDocumentEditorView View
		{
			get
			{
				return m_view;
			}
			set
			{
				m_view = value;
			}
		}

		public IDocumentEditorPersistence Persistence
		{
			get
			{
				return m_persistence;
			}
			set
			{
				m_persistence = value;
			}
		}

		public IAccessManager FileAccessManagerClient
		{
			get
			{
				return m_fileAccessManagerClient;
			}
			set
			{
				m_fileAccessManagerClient = value;
			}
		}
		
		/// <summary>
		/// Setting this also sets IsReadOnly on both the selected and the unselected page control,
		/// so View must already be assigned. OpenDocument reads the flag to refuse forms in editor
		/// mode.
		/// </summary>
		public bool IsEditor
		{
			get
			{
				return m_isEditor;
			}
			set
			{
				m_isEditor = value;
				View.SelectedPageControl.IsReadOnly = !value;
				View.UnselectedPageControl.IsReadOnly = !value;
			}
		}

		public bool GetUIStateFromUserConfiguration
		{
			get
			{
				return m_getUIStateFromUserConfiguration;
			}
			set
			{
				m_getUIStateFromUserConfiguration = value;
			}
		}

		public string[] HighlightedWords
		{
			get
			{
				return m_highlightedWords;
			}
			set
			{
				m_highlightedWords = value;
			}
		}

		public IDocument Document
		{
			get
			{
				return m_document;
			}
			set
			{
				View.FilmStrip.SomePageIsSelected = false;
				// A null document is only forgotten and the title and status bar are refreshed.
				// View.Clear is not called, so the pages stay on screen.
				if(value == null)
				{
					m_document = null;
					View.UpdateTitle();
					View.UpdateStatusBar();
					return;
				}
				View.Clear();
				m_document = value;
				View.UpdateTitle();
				View.UpdateStatusBar();

				// This page-count requirement runs after the document has been stored and shown in
				// the title.
				Require.IsTrue(value.Pages.Count > 0, "Document has no page");
				if(value.Pages.Count > 1)
				{
					// For multi-page documents the configuration decides film strip visibility and
					// chooses two-page preview or the view's default style. Without the
					// configuration, only a zoomed preview is reset to the default style.
					if(GetUIStateFromUserConfiguration)
					{
						if(Configuration.Organizer.ShowFilmStripInEditMode == true)
							View.FilmStripVisible = true;
						View.PreviewStyle = Configuration.Organizer.TwoPage == true ? DocumentEditorView.PreviewStyleType.TwoPages : View.DefaultPreviewStyle;
					}
					else if(View.PreviewStyle == DocumentEditorView.PreviewStyleType.Zoom)
						View.PreviewStyle = View.DefaultPreviewStyle;
				}
				else
				{
					// A single page gets no film strip and the default preview style.
					View.FilmStripVisible = false;
					View.PreviewStyle = View.DefaultPreviewStyle;
				}
				// The film strip and the drawing managers are rebuilt before SelectPage(0).
				// Clearing SomePagesAreModified also clears DocumentIsModified through its setter.
				View.FilmStrip.Clear();
				View.FilmStrip.AddDocument(m_document);
				View.DrawingManagerList.Clear();
				SelectPage(0);
				this.SomePagesAreModified = false;
				View.CommandManager.ResetAllContexts();
			}
		}

		/// <summary>
		/// A null path from the open dialog leaves the current document untouched.
		/// </summary>
		public void OpenDocument()
		{
			string filePath = View.GetFileToOpen();
			if(filePath == null)
				return;
			OpenDocument(Factory.CreateDocument(filePath));
		}
		
		public void OpenDocument(IDocument document)
		{
			// Persistence loads the document only when document.Fault is set. FileChanged sets it
			// to force a reload of a document that is already open.
			lock(this)
			{
				if(document.Fault)
				Persistence.LoadDocument(document, ModelType.SignatureAndStrokes);
				// In editor mode a form document is refused with an error message, and the current
				// document stays open.
				if(IsEditor && document.Properties.IsForm)
				{
					View.ShowErrorMessage(string.Format(Resources.Manager.GetString("ErrorFormLoadMessage"), document.FullName), Resources.Manager.GetString("ErrorFormLoadTitle"));
					return;
				}
				Document = document;
				// DocumentOpened fires after the Document setter has filled the view.
				if(DocumentOpened != null)
					DocumentOpened(this, new DocumentOpenedArgs(document));

				this.SomePagesAreModified = false;
				View.CommandManager.ResetAllContexts();
			}
		}

		/// <summary>
		/// The questions, with messages problably displayed are displayed. The appropriate document saving or discard is handled.
		/// This method is synchronous.
		/// </summary>
		public bool AttemptClosingDocument()
		{
			return AttemptClosingDocument(false);
		}
		
		/// <summary>
		/// The questions, with messages problably displayed are displayed. The appropriate 
		/// document saving or discard is handled; when saveAs is true, the document is saved under a new name.
		/// </summary>
		public bool AttemptClosingDocument(bool saveAs)
		{	
			// With no unsaved edits, or when the user answers No, true is returned without saving.
			// Cancel returns false, and Yes returns the result of the save.
			if(DocumentIsModified)
			{
				DialogBoxResult res;
				res = View.ShowThreeChoicesQuestionMessage(string.Format(Resources.Manager.GetString("SaveWindowMessage"), Document.Name), Resources.Manager.GetString("SaveWindowTitle")); 
	
				if(DialogBoxResult.Cancel == res)
					return false;
	
				if(DialogBoxResult.Yes == res)
				{
					if(saveAs)
						return SaveDocumentAs();
					else
						return SaveDocument();
				}
			}
			return true;
		}

		public bool SaveDocument()
		{
			return SaveDocument(true);
		}
		
		public bool SaveDocumentAs()
		{
			VersionedFilePath versionedFilePath = GetFileToSave(Document);
			// A null result, from a cancelled dialog or from an error logged while the file was
			// locked, returns false and changes nothing.
			if(versionedFilePath == null)
				return false;

			// A document without a parent is renamed in place. A document with a parent is cloned,
			// the clone gets the new path, and it replaces the open document through the Document
			// setter, which rebuilds the view.
			if(Document.Parent == null)
			{
				Document.FullName = versionedFilePath.Path;
			}
			else
			{
				IDocument newDoc = (IDocument)Document.Clone();
				newDoc.FullName = versionedFilePath.Path;
				Document = newDoc;
			}
			// Passing false skips the pages-modified warning, which avoids looping back into
			// SaveDocumentAs.
			// The result of SaveDocument(false, ...) is returned.
			return SaveDocument(false, versionedFilePath.Version);
		}

		protected VersionedFilePath GetFileToSave(IDocument document)
		{
			VersionedFilePath versionedFilePath;
			// Bool has three values. False means another holds the file, DontCare means the access
			// service does not manage it, and True means the file must be locked around the dialog.
			Bool canModifyFile = FileAccessManagerClient.CanModifyFile(document.FullName);
			// When the access manager reports True, the path is locked while the save dialog is
			// open and unlocked in finally, even if the dialog throws. An exception from the
			// dialog is logged and gives null.
			if(canModifyFile != Bool.True)
			{
				versionedFilePath = View.GetFileToSave(document.FullName);
			}
			else
			{
				FileAccessManagerClient.LockFile(document.FullName);
				try
				{
					versionedFilePath = View.GetFileToSave(document.FullName);
				}
				catch(Exception exception)
				{
					string format = string.Format("Error during document saveas, reason '{0}'", exception.Message);
					Trace.Error(format);
					versionedFilePath = null;
				}
				finally
				{
					FileAccessManagerClient.UnlockFile(document.FullName);
				}
			}
			return versionedFilePath;
		}

		/// <summary>
		/// Plain saves write the most recent file version.
		/// </summary>
		protected bool SaveDocument(bool showWarning)
		{
			return SaveDocument(showWarning, VersionManager.MostRecentFileVersion);
		}
		
		protected bool SaveDocument(bool showWarning, FileVersion version)
		{
			lock(this)
			{
				bool result = true;

				// ShowWarningPagesModified answers True to switch to save-as and False to abort.
				// Any other answer continues with the save in place.
				if(showWarning && SomePagesAreModified)
				{
					Bool answer = View.ShowWarningPagesModified();
					if(answer == Bool.True)
					{
						return SaveDocumentAs();
					}
					else if(answer == Bool.False)
					{
						return false;
					}
				}

				bool readOnly = false;
				// A read-only file is overwritten only after the user confirms. readOnly then
				// makes SerializeDocument remove the attribute before writing and set it again
				// afterwards.
				if(Persistence.FileExists(Document.FullName) && Persistence.IsReadOnly(Document.FullName))
				{
					CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
					readOnly = true;
					DialogBoxResult dialogBoxResult = View.ShowTwoChoicesQuestionMessage(String.Format(Resources.Manager.GetString("ModifyReadOnlyFileMessage"), Path.GetFileName(Document.FullName)), Resources.Manager.GetString("ModifyReadOnlyFileWindowTitle"));
					if(dialogBoxResult == DialogBoxResult.No)
					{
						return false;
					}
				}

				// Handwriting recognition at download
				if(Settings.Download.EnableHandwrittingRecognitionAtDownload)
				{
					// The recognition engine is started only if it was idle, and stopped
					// afterwards only in that case, so an engine that was already running keeps
					// running. Only pages whose drawing area is marked RecognitionDirty are
					// processed.
					bool engineWasRunning = Controller.IsRunning;
					if(!engineWasRunning)
						Controller.StartEngine();
					TagConfiguration config = TagConfiguration.Get();
					foreach (IPage page in Document.Pages)
					{
						IArea area = page.Areas.Drawing;
						if (area != null && area.RecognitionDirty)
						{
							IStroke[] fundamentationStrokes = TagServices.GetFundationStrokes(page, config);
							Controller.Process(page, fundamentationStrokes);
						}
					}
					if(!engineWasRunning)
						Controller.StopEngine();
				}

				// DontCare serializes directly. False, or a document in the trash, goes to
				// save-as. True saves through the access manager with the file locked.
				Bool canModifyFile = FileAccessManagerClient.CanModifyFile(Document.FullName);
				if(canModifyFile == Bool.DontCare)
				{
					result = (SerializeDocument(Document, version, readOnly) != SerializeResult.Cancel);
				}
				else if(canModifyFile == Bool.False || Document.NestedInTrash)
				{
					return SaveDocumentAs();
				}
				else
				{
					result = DelegateSaveDocument(Document, version, readOnly);
				}

				// These flags are cleared only when the save succeeded.
				if(result)
				{
					this.SomePagesAreModified = false;
					View.CommandManager.ResetAllContexts();
				}
				return result;
			}
		}

		protected bool DelegateSaveDocument(IDocument document, bool readOnly)
		{
			return DelegateSaveDocument(document, VersionManager.MostRecentFileVersion, readOnly);
		}

		/// <summary>
		/// The file stays locked for the whole serialization, SaveFile is called only on Success,
		/// and the lock is released in finally. The return value depends only on serializeResult,
		/// so an exception from SaveFile after a successful write is logged and true is still
		/// returned.
		/// </summary>
		protected bool DelegateSaveDocument(IDocument document, FileVersion version, bool readOnly)
		{
			string path = document.FullName;
			IAccessManager fileAccessManagerClient = FileAccessManagerClient;
			
			fileAccessManagerClient.LockFile(path);
			SerializeResult serializeResult = SerializeResult.Cancel;
			try
			{
				serializeResult = SerializeDocument(document, version, readOnly);
				if(serializeResult == SerializeResult.Success)
					fileAccessManagerClient.SaveFile(path);
			}
			catch(Exception exception)
			{
				string format = string.Format("Error during document save, reason {0}", exception.Message);
				Trace.Error(format);
			}
			finally
			{
				fileAccessManagerClient.UnlockFile(path);					
			}
			return serializeResult != SerializeResult.Cancel;
		}
		
		/// <summary>
		/// Success means the file was written in place, SaveAs means writing failed and the user
		/// saved under another name, and Cancel means nothing was saved.
		/// </summary>
		public enum SerializeResult
		{
			Success,
			SaveAs,
			Cancel
		}

		/// <summary>
		/// Any exception while writing, including while changing the read-only attribute, falls
		/// back to SaveDocumentAs. The attribute is set again only when the save itself returned
		/// normally.
		/// </summary>
		public SerializeResult SerializeDocument(IDocument document, FileVersion version, bool readOnly)
		{
			try
			{
				if(readOnly)
					Persistence.RemoveReadOnly(document.FullName);
				Persistence.SaveDocument(document, version);				
				if(readOnly)
					Persistence.SetReadOnly(document.FullName);
			}
			catch
			{
				if(SaveDocumentAs())
					return SerializeResult.SaveAs;
				else
					return SerializeResult.Cancel;
			}
			return SerializeResult.Success;
		}

		public SerializeResult SerializeDocument(IDocument document, bool readOnly)
		{
			return SerializeDocument(document, VersionManager.MostRecentFileVersion, readOnly);
		}
		
		/// <summary>
		/// Reads false whenever no document is open, whatever the field holds. The setter always
		/// refreshes the title but raises DocumentModified only when the new value is true.
		/// </summary>
		public bool DocumentIsModified
		{
			get
			{
				return Document != null ? m_documentIsModified : false;
			}
			set
			{
				m_documentIsModified = value;
				View.UpdateTitle();
				if(m_documentIsModified)
					RaiseDocumentModifiedEvent(Document);
			}
		}

		/// <summary>
		/// Setting this also sets DocumentIsModified to the same value. Marking pages modified
		/// therefore raises DocumentModified, and clearing it clears both flags.
		/// </summary>
		public bool SomePagesAreModified
		{
			get
			{
				return Document != null ? m_somePagesAreModified : false;
			}
			set
			{
				m_somePagesAreModified = value;
				DocumentIsModified = value;
			}
		}
		
		/// <summary>
		/// Position of the selected page control's drawing manager in the view's list. The file
		/// handlers use it to restore the selection after a reload.
		/// </summary>
		public int SelectedPageIndex
		{
			get
			{
				return View.DrawingManagerList.IndexOf(View.SelectedPageControl.DrawingManager);
			}
		}
		
		public void SelectPage(int pageIndex)
		{
			SelectPage(pageIndex, false);
		}
		
		/// <summary>
		/// A zoomed preview is switched back to the default style before the view selects the page.
		/// </summary>
		public void SelectPage(int pageIndex, bool keepPosition)
		{
			if(View.PreviewStyle == DocumentEditorView.PreviewStyleType.Zoom)
				View.PreviewStyle = View.DefaultPreviewStyle;
			
			View.SelectPage(pageIndex, 0, keepPosition); 
		}

		/// <summary>
		/// Requires at least two pages and a valid index. The drawing manager is removed only if
		/// the list reaches that index, and the film strip entry is removed by selecting it first.
		/// Example: removing index 2 of 5 selects index 1; removing index 0 selects the new index
		/// 0, which was the second page.
		/// </summary>
		public void RemovePage(int pageIndex)
		{
			Require.IsTrue(Document.Pages.Count > 1, "Failed to remove a page from a one page document");
			Require.IsTrue(pageIndex >= 0 && pageIndex < Document.Pages.Count, "Failed to remove a page at the index : " + pageIndex);
			Document.Pages.RemoveAt(pageIndex);
			if(pageIndex < View.DrawingManagerList.Count)
				View.DrawingManagerList.RemoveAt(pageIndex);
			View.FilmStrip.SelectedPageIndexes = new int[] {pageIndex};
			View.FilmStrip.RemoveSelectedPages();
			if(pageIndex > 0)
				SelectPage(pageIndex-1);
			else
				SelectPage(pageIndex);
		}

		/// <summary>
		/// Document and film strip are updated at the same index. The drawing manager list is not
		/// changed here.
		/// </summary>
		public void UpdatePage(int index, IPage page)
		{
			Document.Pages.Replace(index, page);
			View.FilmStrip.ReplacePage(index, page);
		}

		/// <summary>
		/// The page comes from the view, not from Document.Pages.
		/// </summary>
		public IPage GetPage(int pageIndex)
		{
			return View.GetPage(pageIndex);
		}
		
		public delegate void DocumentOpenedHandler(object sender, DocumentOpenedArgs e);
		public event DocumentOpenedHandler DocumentOpened;
		public class DocumentOpenedArgs : EventArgs
		{
			private IDocument m_document = null;

			public DocumentOpenedArgs(IDocument document)
			{
				m_document = document;		
			}

			public IDocument Document
			{
				get
				{
					return m_document;
				}
			}
		}

		/// <summary>
		/// DocumentModified and SelectionChanged are stored in the Component's Events list under
		/// these static keys. Both are raised with View as the sender, not the controller.
		/// </summary>
		private static readonly object DOCUMENT_MODIFIED_EVENT = new object();
		public event NotificationHandler DocumentModified
		{
			add
			{
				Events.AddHandler(DOCUMENT_MODIFIED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(DOCUMENT_MODIFIED_EVENT, value);
			}
		}

		protected void RaiseDocumentModifiedEvent(IDocument document)
		{
			NotificationHandler handler = (NotificationHandler)Events[DOCUMENT_MODIFIED_EVENT];
			if(handler != null)
				handler(View, new NotificationEventArgs(document));
		}

		private static readonly object SELECTION_CHANGED_EVENT = new object();
		public event NotificationHandler SelectionChanged
		{
			add
			{
				Events.AddHandler(SELECTION_CHANGED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(SELECTION_CHANGED_EVENT, value);
			}
		}

		/// <summary>
		/// Called from elsewhere in the assembly. The event carries null data.
		/// </summary>
		internal void RaiseSelectionChangedEvent()
		{
			NotificationHandler handler = (NotificationHandler)Events[SELECTION_CHANGED_EVENT];
			if(handler != null)
				handler(View, new NotificationEventArgs(null));
		}

		// IDocumentEditor

		public void EngineSubscribe()
		{
		}
		
		public void EngineDisposing()
		{
		}
		
		public void EngineDisposed()
		{
		}

		/// <summary>
		/// Null when the view is not a Windows Forms control.
		/// </summary>
		public Control Control
		{
			get
			{
				return View as Control;
			}
		}
		
		///////////////////////////////////////////////////////////////////////////////////////////////		
		// Synchronization with AccessManager
		///////////////////////////////////////////////////////////////////////////////////////////////

		#region IFileListener impl
		public void FileAdded(Calbelia.FileSystem.AccessManager.IFile file)
		{
		}

		public void FileCreated(Calbelia.FileSystem.AccessManager.IFile file)
		{
		}
		
		public void FileRenamed(Calbelia.FileSystem.AccessManager.IFile file, string oldPath)
		{
		}
		
		/// <summary>
		/// Reacts only to the open document's path, compared without regard to case. The user is
		/// asked only when there are unsaved edits, and the page-edits message takes precedence.
		/// Otherwise the document is reloaded without asking.
		/// </summary>
		public void FileChanged(Calbelia.FileSystem.AccessManager.IFile file)
		{
			lock(this)
			{
				string currentThread = Thread.CurrentThread.Name;
				if(file == null || Document == null || string.Compare(file.Path, Document.FullName, true) != 0)
					return;

				new WarningFileChanged();
				string file_name = file.Name;
				bool saveAsOperation = false;
				if(this.SomePagesAreModified)
				{
					saveAsOperation = View.ShowWarningFileChanged(string.Format(Resources.Manager.GetString("FileChangedAndPagesEdited"), file_name));
				}
				else if(this.DocumentIsModified)
				{
					saveAsOperation = View.ShowWarningFileChanged(string.Format(Resources.Manager.GetString("FileChangedAndDocModified"), file_name));
				}
				else 
				{
					saveAsOperation = false;
				}

				// Document is checked again after the dialog, before any view state is read.
				if(Document == null)
					return;
				int pagesDisplayed = View.PagesDisplayed;
				bool thumbnailsOpened = View.FilmStripVisible;
				// The pages displayed, film strip and selection are captured before the reload or
				// save-as and restored after it.
				int selectedPageIndex = SelectedPageIndex;

				if(saveAsOperation)
					SaveDocumentAs();
				else
				{
					// Setting Fault makes OpenDocument reload the file through Persistence instead
					// of keeping the pages in memory.
					Document.Fault = true;
					OpenDocument(Document);
				}
				
				SelectPage(selectedPageIndex);
				View.PagesDisplayed = pagesDisplayed; 
				View.FilmStripVisible = thumbnailsOpened;
			}
		}
		
		/// <summary>
		/// Always asks the user. Declining save-as clears the view but leaves Document assigned,
		/// and then the old selection and layout are applied again.
		/// </summary>
		public void FileDeleted(Calbelia.FileSystem.AccessManager.IFile file)
		{
			lock(this)
			{
				string currentThread = Thread.CurrentThread.Name;
				if(file == null || Document == null || string.Compare(file.Path, Document.FullName, true) != 0)
					return;

				string fileName = file.Name;
				bool saveAsOperation = View.ShowWarningFileDeleted(string.Format(Resources.Manager.GetString("FileDeleted"), fileName));

				if(Document == null)
					return;
				int pagesDisplayed = View.PagesDisplayed;
				bool thumbnailsOpened = View.FilmStripVisible;
				int selectedPageIndex = SelectedPageIndex;
					
				if(saveAsOperation)
					SaveDocumentAs();
				else
					View.Clear();
				
				SelectPage(selectedPageIndex);
				View.PagesDisplayed = pagesDisplayed; 
				View.FilmStripVisible = thumbnailsOpened;
			}
		}
		
		public void FileDeleting(Calbelia.FileSystem.AccessManager.IFile file)
		{
		}

		public void FileMoving(Calbelia.FileSystem.AccessManager.IFile file, string newPath)
		{
		}

		/// <summary>
		/// Handled like a deletion: the same save-as prompt is shown, with the moved-file message.
		/// </summary>
		public void FileMoved(Calbelia.FileSystem.AccessManager.IFile file, string newPath)
		{
			lock(this)
			{	
				string currentThread = Thread.CurrentThread.Name;
				if(file == null || Document == null || string.Compare(file.Path, Document.FullName, true) != 0)
					return;

				string fileName = file.Name;
				bool saveAsOperation = View.ShowWarningFileDeleted(string.Format(Resources.Manager.GetString("FileMoved"), fileName));

				if(Document == null)
					return;
				
				int pagesDisplayed = View.PagesDisplayed;
				bool thumbnailsOpened = View.FilmStripVisible;
				int selectedPageIndex = SelectedPageIndex;

				if(saveAsOperation)
					SaveDocumentAs();
				else
					View.Clear();
		
				SelectPage(selectedPageIndex);
				View.PagesDisplayed = pagesDisplayed; 
				View.FilmStripVisible = thumbnailsOpened;
			}
		}
		
		public void FileLocked(Calbelia.FileSystem.AccessManager.IFile file)
		{
		}
		
		public void FileUnlocked(Calbelia.FileSystem.AccessManager.IFile file)
		{
		}
		#endregion IFileListener impl

		#region IDocumentListener impl

		/// <summary>
		/// Same flow as FileDeleted, matched on the document's full name and run without
		/// lock(this).
		/// </summary>
		public void DocumentDeleted(IDocument document)
		{	
			string currentThread = Thread.CurrentThread.Name;
			if(document == null || Document == null || string.Compare(document.FullName, Document.FullName, true) != 0)
				return;

			string fileName = document.Name;
			bool saveAsOperation = View.ShowWarningFileDeleted(string.Format(Resources.Manager.GetString("FileDeleted"), fileName));

			if(Document == null)
				return;
			int pagesDisplayed = View.PagesDisplayed;
			bool thumbnailsOpened = View.FilmStripVisible;
			int selectedPageIndex = SelectedPageIndex;
					
			if(saveAsOperation)
				SaveDocumentAs();
			else
				View.Clear();
				
			SelectPage(selectedPageIndex);
			View.PagesDisplayed = pagesDisplayed; 
			View.FilmStripVisible = thumbnailsOpened;
		}
		#endregion IDocumentListener impl
	}
}
