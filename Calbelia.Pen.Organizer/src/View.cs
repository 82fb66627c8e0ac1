/*
 * Provides shared dialog helpers for organizer views, and an organizer view with almost no user
 * interface of its own. AbstractView shows message boxes and file or folder pickers. It turns
 * Windows Forms results into DialogBoxResult values, or into a path or null, and it closes its
 * EventReceiver when disposed. CommandLineView builds on it and answers null, false or nothing for
 * its menus, toolbars and document lists. Its two panes come from NullObject.ForType, and only its
 * document editor is a concrete DocumentEditorView. Show, close, window state, size and location
 * requests made through IOrganizerView are passed on to the members inherited from the base
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI;
using Calbelia.UI.Extensions;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using FolderBrowserDialog = Calbelia.UI.Extensions.FolderBrowserDialog;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Summary description for View.
    /// </summary>
    public class AbstractView : IoDialog
    {
        #region Methodes

        #region message boxes
        /// <summary>
        /// Shows a modal error box with only an OK button; an OK result maps to DialogBoxResult.Ok
        /// and any other result maps to Cancel.
        /// </summary>
        public DialogBoxResult ShowErrorMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            
            // return result
            if (result == DialogResult.OK)
            {
                return DialogBoxResult.Ok;
            }
            else
            {
                return DialogBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Yes maps to Ok, while No or any other result maps to Cancel, so callers need to test
        /// only for Ok.
        /// </summary>
        public DialogBoxResult ShowSimpleQuestionMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
            // return result
            if (result == DialogResult.Yes)
            {
                return DialogBoxResult.Ok;
            }
            else
            {
                return DialogBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Uses the same Yes/No mapping as the simple question, but with an exclamation icon, for
        /// warnings that still need a decision.
        /// </summary>
        public DialogBoxResult ShowExclamationMessage(string message, string title)
        {
            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            // return result
            if (result == DialogResult.Yes)
            {
                return DialogBoxResult.Ok;
            }
            else
            {
                return DialogBoxResult.Cancel;
            }
        }

        /// <summary>
        /// Unlike the other message helpers, this one returns the DialogBox result without mapping
        /// it, so every answer in the four-button set reaches the caller; this view is passed as
        /// the owner.
        /// </summary>
        public DialogBoxResult ShowPositiveIterativeQuestionMessage(string message, string title)
		{            
		    DialogBox box = new DialogBox(Calbelia.Pen.Resources.ApplicationIcon);
            return box.Show( this, message, title, DialogBoxButtons.YesYesToAllNoCancel );
		}
        #endregion

        /// <summary>
        /// Asks for a save path, proposing fileName, and returns the chosen path or null on cancel.
        /// The contract check needs the directory part of fileName to exist: for a bare name such
        /// as "a.pen", GetDirectoryName gives an empty string, Directory.Exists returns false and
        /// the check fails.
        /// </summary>
        public string GetFileToSave(string fileName)
        {
            Require.IsTrue(Directory.Exists(Path.GetDirectoryName(fileName)));

            // The dialog opens in the directory of fileName, because that assignment comes after
            // the one to the documents directory and replaces it; for "C:\Docs\a.pen" it opens in
            // C:\Docs. RestoreDirectory puts the process's current directory back afterwards.
            SaveFileDialog fileDialog = new SaveFileDialog();
            
            #region setup fileDialog
            // Documents directory
            fileDialog.InitialDirectory = Calbelia.Pen.Configuration.DocumentsDir;

            // dialog caption
            fileDialog.Title = Resources.Manager.GetString("SaveAsFileMessage");

            // default file name
            fileDialog.FileName = fileName;

            // default start directory
            fileDialog.InitialDirectory = Path.GetDirectoryName(fileName);            

            // set a filter for pen files
            fileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;

            // set restore current directory
            fileDialog.RestoreDirectory = true;    
            #endregion

            // get user response
            DialogResult result = fileDialog.ShowDialog();

            // return result
            if (result != System.Windows.Forms.DialogResult.Cancel)
            {
                // Any result other than Cancel counts as acceptance and returns the selected path.
                return fileDialog.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lets the user pick one existing pen file, starting in the documents directory; returns
        /// its full path, or null on cancel.
        /// </summary>
        public string GetFileToOpen()
        {            
            // CheckFileExists makes the dialog itself refuse names of files that do not exist, so
            // a returned path named an existing file when it was selected.
            OpenFileDialog fileDialog = new OpenFileDialog();
            
            #region setup fileDialog
            // Documents directory
            fileDialog.InitialDirectory = Calbelia.Pen.Configuration.DocumentsDir;

            // dialog caption
            fileDialog.Title = Resources.Manager.GetString("OpenFileMessage");

            // set a filter for pen files
            fileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;

            // check that the file exists
            fileDialog.CheckFileExists = true;

            // only one file at a time
            fileDialog.Multiselect = false;
            #endregion

            // get user response
            DialogResult result = fileDialog.ShowDialog();

            // return result
            if (result != System.Windows.Forms.DialogResult.Cancel)
            {
                return fileDialog.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the folder the user picked, starting from the documents directory, or null on
        /// cancel. The dialog type is the Calbelia.UI.Extensions class chosen by the using alias,
        /// not the Windows Forms one.
        /// </summary>
        public string GetFolder()
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = Calbelia.Pen.Configuration.DocumentsDir;
            
            // select folder dialog description
            folderDialog.Description = Resources.Manager.GetString("SelectFolderMessage");

            // get user response
            DialogResult result = folderDialog.ShowDialog();

            // return result
            if (result != System.Windows.Forms.DialogResult.Cancel)
            {
                return folderDialog.SelectedPath;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// EventReceiver is closed on every call, whether disposing is true or false, before the
        /// base class releases its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			EventReceiver.Close();
            base.Dispose( disposing );
        }

        #endregion
    }

    /// <summary>
    /// Summary description for View.
    /// </summary>
    public class CommandLineView : AbstractView, IOrganizerView
    {
        #region Membres d'instance

        /// <summary>
        /// The pane and editor fields are set once in the constructor and never reassigned in this
        /// class, so the matching properties keep returning the same instances.
        /// </summary>
        private IFolderPane m_folderPane;
        private INavigationPane m_navigationPane;
        private Calbelia.Pen.DocumentEditor.IDocumentEditorView m_documentEditor;


        #endregion Membres d'instance


        #region Constructeurs

        /// <summary>
		/// Initializes a new instance of the View class.
		/// </summary>
        public CommandLineView()
        {
            // The panes come from NullObject.ForType and are cast to their interfaces rather than
            // left null; a cast throws InvalidCastException if the returned object does not
            // implement the interface.
            m_navigationPane = (INavigationPane)NullObject.ForType( typeof(INavigationPane) );
            m_folderPane = (IFolderPane)NullObject.ForType( typeof(IFolderPane) );
			// The document editor is the only collaborator built as a concrete view.
			m_documentEditor = new Calbelia.Pen.DocumentEditor.DocumentEditorView();
        }
        #endregion Constructeurs


        #region Methodes

        #region implement IView interface

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing, so calls to them need not be paired.
        /// </summary>
        public void BeginUpdate()
        {            
        }

        public void EndUpdate()
        {            
        }

        private void InitializeComponent()
        {
        }

        public void RefreshUserInterface()
        {
        }

        /// <summary>
        /// Every menu property answers null, so a caller that dereferences one of them without a
        /// check gets a NullReferenceException.
        /// </summary>
        public Menu MainMenu
        {
            get
            {
                return null;
            }
        }

        public Menu FileMenu
        {
            get
            {
                return null;
            }
        }

        public Menu EditMenu
        {
            get
            {
                return null;
            }
        }

        public Menu ViewMenu
        {
            get
            {
                return null;
            }
        }

        public Menu FormatMenu
        {
            get
            {
                return null;
            }
        }

        public Menu ActionsMenu
        {
            get
            {
                return null;
            }
        }

        public Menu ToolsMenu
        {
            get
            {
                return null;
            }
        }

        public Menu HelpMenu
        {
            get
            {
                return null;
            }
        }

		#region plugins
	    		
		/// <summary>
		/// Plugin hooking notifications are accepted and ignored; the cancel argument is left
		/// untouched, so hooking is not cancelled here.
		/// </summary>
		public void OnPluginsHooking(object sender, CancelEventArgs e)
		{
		}
		
		public void OnPluginsHooked(object sender, EventArgs e)
		{
		}
	
		public void OnPluginHooking(object sender, PluginHookingEventArgs e)
		{                                         
		}
	
		public void OnPluginHooked(object sender, EventArgs e)
		{            
		}

		public void OnPluginMenuItemAdding(object sender, PluginMenuItemAddingEventArgs e)
		{            
		}

		public void OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e)
		{
		}

		#endregion plugins			            
                                                                                                                                                                                                                    
        /// <summary>
        /// The toolbar and status panel members also answer null.
        /// </summary>
        public IMainToolBar MainToolBar
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// The setter discards its value, so reads stay false whatever was assigned.
        /// </summary>
        public bool StatusBarVisible
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public StatusBarPanel ContextualHelpPanel
        {
            get
            {
                return null;
            }
        }

        public IFolderPane FolderPane
        {
            get
            {
                return m_folderPane;
            }
        }

        public INavigationPane NavigationPane
        {
            get
            {
                return m_navigationPane;
            }
        }
        
        public Calbelia.Pen.DocumentEditor.IDocumentEditorView DocumentEditor
        {
            get
            {
                return this.m_documentEditor;
            }
        }

        public ISelectionToolBar SelectionToolBar
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The title setter discards its value and the getter always answers null.
        /// </summary>
        public string Title
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Like the status bar flag, these two flags read false and ignore assignments.
        /// </summary>
        public bool ViewAllFolders
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool TwoPagePreview
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Write-only, and the assigned value is dropped; this view keeps no repository.
        /// </summary>
        public IRepository Repository
        {
            set
            {
            }
        }

        /// <summary>
        /// ActiveDocument and SelectedDocuments answer null, not an empty array, so code that loops
        /// over the selection has to handle null.
        /// </summary>
        public IDocument ActiveDocument
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IDocument[] SelectedDocuments
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Adding, removing and clearing documents are ignored, so these calls leave ActiveDocument
        /// and SelectedDocuments unchanged.
        /// </summary>
        public void AddDocument(IDocument document)
        {
        }

        public void RemoveDocument(IDocument document)
        {
        }

        public void ClearCurrentDocumentContainer()
        {
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Writes a marker line to standard output when the handler runs.
        /// </summary>
        private void CommandLineView_Load(object sender, System.EventArgs e)
        {
            System.Console.WriteLine("CommandLineView_Load");
        }

        #endregion

        #endregion
        #region IOrganizerView Membres

        /// <summary>
        /// Inside an explicit interface implementation, the simple name Show binds to the inherited
        /// Show and not to this member, so the call does not recurse; Close below works the same
        /// way.
        /// </summary>
        void IOrganizerView.Show()
        {
            Show();
        }

        void IOrganizerView.Close()
        {
            Close();
        }

        /// <summary>
        /// Window state, size and location pass straight through to the inherited properties of the
        /// same names, in both directions.
        /// </summary>
        FormWindowState Calbelia.Pen.Organizer.IOrganizerView.WindowState
        {
            get
            {
                return WindowState;
            }
            set
            {
                WindowState = value;
            }
        }

        System.Drawing.Size Calbelia.Pen.Organizer.IOrganizerView.Size
        {
            get
            {
                return Size;
            }
            set
            {
                Size = value;
            }
        }

        System.Drawing.Point Calbelia.Pen.Organizer.IOrganizerView.Location
        {
            get
            {
                return Location;
            }
            set
            {
                Location = value;
            }
        }

        #endregion
    }
}
