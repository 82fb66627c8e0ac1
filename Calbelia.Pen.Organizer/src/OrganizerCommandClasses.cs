/*
 * Defines the command/context pairs behind the organizer's menu items, toolbar buttons and
 * drag-and-drop targets. Most command classes do their work through one call on the shared
 * OrganizerController. Each context class decides when its command is enabled or marked, or what
 * drag effect to show, and builds the arguments that the matching command's SetUp unpacks before
 * Execute runs. For page drops, the context stores the dragged pages in DragEnter and the hovered
 * target in each DragOver, then returns both as a two-element object array. The two end-rename
 * commands instead read an object array from NotificationEventArgs.Data and cancel the label edit
 * when the new name is null, invalid or refused by the controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.IO;
using Calbelia.Notifications;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Pen.Ink;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Lexicons;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Turns pages dropped on a folder in the folder pane into a new document inside that folder.
	/// </summary>
	public class CommandDropPagesOnFolderPane : AbstractCommand
	{
		/// <summary>
		/// Controller passed in by the constructor; every action and every view access in this
		/// class goes through it.
		/// </summary>
		protected OrganizerController m_controller = null;

		/// <summary>
		/// Both drop fields stay null until SetUp fills them, and Execute refuses to run while
		/// either is still null.
		/// </summary>
		private IPage[] m_pages = null;
		private IFolder m_recipientFolder = null;

		public CommandDropPagesOnFolderPane(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
            // Expects the layout built by CommandDropPagesOnFolderPaneContext.CommandArgs: a
            // DraggedPages at index 0 and the drop target at index 1. A target that is not an
            // IFolder fails this cast with InvalidCastException, while a null target passes the
            // cast and is stopped later by Execute's guard.
            object[] arguments = (object[])commandArgs;
			m_pages = ((DraggedPages) arguments[0]).Pages;
			m_recipientFolder = (IFolder) arguments[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Guards that SetUp ran with real values before the controller is asked to build a
			// document.
			Require.IsTrue(m_pages != null, "m_pages", typeof(ArgumentNullException));
			Require.IsTrue(m_recipientFolder != null, "m_recipientFolder", typeof(ArgumentNullException));

			// The finally block removes the folder pane's hover highlight whether or not document
			// creation throws, so the highlight never outlives the drop.
			try
			{
				m_controller.CreateNewDocumentWithPages(m_pages, m_recipientFolder);
			}
			finally
			{
				m_controller.View.FolderPane.ClearHoverSelection();
			}
		}
	}

	/// <summary>
	/// Drag-and-drop policy for the folder pane: it accepts only DraggedPages data, and only over a
	/// user folder while no download is in progress.
	/// </summary>
	public class CommandDropPagesOnFolderPaneContext : DefaultCommandContext
	{
		/// <summary>
		/// Starts as None, so Activated reports false until a drag carrying pages has entered.
		/// </summary>
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		private IPage[] m_pages;
		private IDocumentContainer m_recipientDocumentContainer;

		public CommandDropPagesOnFolderPaneContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// Clears the folder pane's DropOccured flag at the start of every drag, whatever the
			// drag carries.
			m_controller.View.FolderPane.DropOccured = false;
			// Drags without DraggedPages are refused here, and the stored pages and effect are
			// left as they were.
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			else
			{
				// The pages are read once on entry and later handed to the command through
				// CommandArgs.
				m_pages = ((DraggedPages) e.Data.GetData(typeof(DraggedPages))).Pages;
				m_dragEffects = EffectiveDragDropEffect;
				return m_dragEffects;
			}
		}
		
		/// <summary>
		/// True once DragEnter has accepted a pages drag, because only that path sets a non-None
		/// effect.
		/// </summary>
		public override bool Activated(object sender, EventArgs args)
		{
			return m_dragEffects != DragDropEffects.None;
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			else
			{
				m_dragEffects = EffectiveDragDropEffect;

				// The target is looked up again on every DragOver from the pointer position. The
				// last container found is the one CommandArgs sends, and it is null when the
				// pointer is over no container.
				m_recipientDocumentContainer = m_controller.View.FolderPane.GetHoveredDocumentContainer(new Point(e.X, e.Y));	
				// Drop is allowed only when no download is being processed and the repository
				// reports the hovered container as a user folder. For example, during a download
				// every folder returns None.
				bool bCanDrop = !m_controller.DownloadProcessing && m_controller.Repository.IsUserFolder(m_recipientDocumentContainer);

				if(!bCanDrop)
				{
					return DragDropEffects.None;
				}

				return m_dragEffects;
			}
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			m_controller.View.FolderPane.ClearHoverSelection();
		}
		
		/// <summary>
		/// Builds a new array on each read, with the pages wrapped in a new DraggedPages and the
		/// last hovered container at index 1.
		/// </summary>
		public override object CommandArgs
		{
			get 
			{
				object[] arguments = new object[2];
				arguments[0] = new DraggedPages(m_pages);
				arguments[1] = m_recipientDocumentContainer;

				return arguments;
			}
		}

		/// <summary>
		/// Always Copy, so both DragEnter and an allowed DragOver offer a copy of the pages.
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get { return DragDropEffects.Copy; }
		}
	}


	/// <summary>
	/// Adds pages dropped on a document in the navigation pane to that existing document.
	/// </summary>
	public class CommandDropPagesOnNavigationPane : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		/// <summary>
		/// Filled by SetUp; Execute requires both to be non-null.
		/// </summary>
		private IPage[] m_pages = null;
		private IDocument m_recipientDocument = null;

		public CommandDropPagesOnNavigationPane(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
            // Same layout as the folder-pane drop: DraggedPages at index 0, and at index 1 the
            // IDocument recorded by the navigation-pane context.
            object[] arguments = (object[])commandArgs;
			m_pages = ((DraggedPages) arguments[0]).Pages;
			m_recipientDocument = (IDocument) arguments[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			Require.IsTrue(m_pages != null, "m_pages", typeof(ArgumentNullException));
			Require.IsTrue(m_recipientDocument != null, "m_recipientDocument", typeof(ArgumentNullException));

			try
			{
				// The finally block clears the navigation pane's hover highlight even when adding
				// the pages throws.
				m_controller.AddPagesToDocument(m_pages, m_recipientDocument);
			}
			finally
			{
				m_controller.View.NavigationPane.ClearHoverSelection();
			}
		}
	}

	/// <summary>
	/// Drag-and-drop policy for the navigation pane. Pages are accepted only over an existing
	/// document that is neither a form nor inside the trash, and only while no download is running.
	/// </summary>
	public class CommandDropPagesOnNavigationPaneContext : DefaultCommandContext
	{
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		private IPage[] m_pages;
		private IDocument m_recipientDocument;

		public CommandDropPagesOnNavigationPaneContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// Resets the folder pane's DropOccured flag on every entry; drags without DraggedPages
			// return None and leave the stored fields unchanged.
			m_controller.View.FolderPane.DropOccured = false;
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			else
			{
				m_pages = ((DraggedPages) e.Data.GetData(typeof(DraggedPages))).Pages;
				m_dragEffects = EffectiveDragDropEffect;
				return m_dragEffects;
			}
		}
		
		/// <summary>
		/// True once DragEnter has seen a DraggedPages payload.
		/// </summary>
		public override bool Activated(object sender, EventArgs args)
		{
			return m_dragEffects != DragDropEffects.None;
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			else
			{
				m_dragEffects = EffectiveDragDropEffect;

                // Recomputed on every DragOver, so CommandArgs carries whichever document was
                // under the pointer last, or null.
                m_recipientDocument = m_controller.View.NavigationPane.GetHoveredDocument(new Point(e.X, e.Y));
				// The null test comes before the Properties and NestedInTrash reads so that empty
				// space never dereferences null. Any failed condition, such as a form document,
				// makes the drop None.
				bool bCanDrop = !m_controller.DownloadProcessing && m_recipientDocument != null && !m_recipientDocument.Properties.IsForm && !m_recipientDocument.NestedInTrash;

				if(!bCanDrop)
				{
					return DragDropEffects.None;
				}

				return m_dragEffects;
			}
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			m_controller.View.FolderPane.ClearHoverSelection();
		}
		
		/// <summary>
		/// Builds a new two-element array on each read: the new DraggedPages at index 0 and the
		/// hovered document, possibly null, at index 1.
		/// </summary>
		public override object CommandArgs
		{
			get 
			{
                object[] arguments = new object[2];
				arguments[0] = new DraggedPages(m_pages);
				arguments[1] = m_recipientDocument;

				return arguments;
			}
		}

		protected DragDropEffects EffectiveDragDropEffect
		{
			get { return DragDropEffects.Copy; }
		}
	}

    /// <summary>
    /// Accepts files dragged from the shell and passes their paths to CommandOpen.
    /// </summary>
    public class CommandOpenContext : DefaultCommandContext
    {
        private DragDropEffects m_dragEnterEffects = DragDropEffects.None;
        private object m_commandArgs = null;

        public CommandOpenContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Always enabled, whatever the command reports as runnable.
        /// </summary>
        public override bool Enabled(bool commandRunnable)
        {
            return true;
        }

        public override DragDropEffects DragEnter(object sender, DragEventArgs e)
        {
            // Both fields are reset on each entry, so paths from an earlier drag cannot reach a
            // later command.
            m_dragEnterEffects = DragDropEffects.None;
            m_commandArgs = null;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // FileDrop data is a string array of full paths, and it is stored as the command
                // arguments.
                m_commandArgs = (string[])e.Data.GetData(DataFormats.FileDrop);
                m_dragEnterEffects = DragDropEffects.Copy;
            }

            return m_dragEnterEffects;
        }

        /// <summary>
        /// Repeats the DragEnter result without checking the pointer position, so the whole control
        /// accepts or refuses the drag uniformly.
        /// </summary>
        public override DragDropEffects DragOver(object sender, DragEventArgs e)
        {
            return m_dragEnterEffects;
        }

        /// <summary>
        /// Null when no file drag has entered, so CommandOpen.SetUp then stores null.
        /// </summary>
        public override object CommandArgs
        {
            get { return m_commandArgs; }
        }
    }

    /// <summary>
    /// Opens a document, either from a dropped file path or through the controller's parameterless
    /// open.
    /// </summary>
    public class CommandOpen : AbstractCommand
    {
        protected OrganizerController m_controller = null;
        private string[] m_filePathList = null;

        public CommandOpen(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void SetUp(object commandArgs)
        {
            // A null or non-array argument passes this cast without error; Execute only reads the
            // list on the drag path.
            m_filePathList = (string[])commandArgs;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // Only a drag invocation uses the dropped paths, and only the first one is opened, so
            // the list must hold at least one entry here. Any other event args call the
            // parameterless OpenDocument.
            if (e is DragEventArgs)
            {
                m_controller.OpenDocument(m_filePathList[0]);
            }
            else
            {
                m_controller.OpenDocument();
            }
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandOpenToolTip"); }
        }
    }

	public class CommandNewFile : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandNewFile(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.NewDocument();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandNewFileToolTip"); }
		}
	}

    public class CommandNewFileContext : DefaultCommandContext
    {
        public CommandNewFileContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Enabled only while the controller reports that a custom folder is selected.
        /// </summary>
        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.SelectedFolderIsCustomFolder;
        }
    }

	public class CommandNewFolder : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandNewFolder(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.NewFolder();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandNewFolderToolTip"); }
		}
	}

    public class CommandNewFolderContext : DefaultCommandContext
    {
        public CommandNewFolderContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// Enabled in three cases: all folders are shown and a custom folder is selected, no folder
        /// is selected at all, or the repository itself is selected. For example, a custom folder
        /// selected in the main-folders view gives false unless the repository is the selection.
        /// </summary>
        public override bool Enabled(bool commandRunnable)
        {
            return (m_controller.View.FolderPane.ViewAllFolders && m_controller.SelectedFolderIsCustomFolder) ||
                (!m_controller.OneFolderAtLeastIsSelected || m_controller.SelectedFolderIsRepository);
        }
    }

    public class CommandHelp : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandHelp(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.Help();
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandHelpToolTip"); }
        }
    }

	/// <summary>
	/// Lets the user pick pen-data files by hand and feed them to the device engine's synchronizer.
	/// </summary>
	public class CommandImportPgc : AbstractCommand
	{
		/// <summary>
		/// Holds a view rather than the controller; the engine is reached through the view's
		/// Controller, and the view also owns the file dialog.
		/// </summary>
		private InteractiveView m_view = null;

		public CommandImportPgc(string commandName, InteractiveView view) : base(commandName)
		{
			m_view = view;
		}

		public override bool Runnable
		{
            // Runnable only while the device engine client holds an engine.
            get { return m_view.Controller.DeviceEngineClient.Engine != null; }
		}

		public override void Execute(object sender, EventArgs e)
		{
            // Execute checks the engine and its synchronizer again and returns silently when
            // either is null.
            IEngine engine = m_view.Controller.DeviceEngineClient.Engine;
            if (engine == null) return;

            ISynchronizer synchronizer = engine.Synchronizer;
            if (synchronizer == null) return;

			// The using block disposes the dialog once it closes. Cancel does nothing, while OK
			// passes every selected path to the synchronizer in immediate verbose mode as copies.
			using(OpenFileDialog openFileDialog = new OpenFileDialog())
			{
                openFileDialog.InitialDirectory = engine.PgcFolder;
				openFileDialog.Filter = Calbelia.Pen.Resources.PgcFileFilter;
				openFileDialog.Multiselect = true;
				if(openFileDialog.ShowDialog(m_view) == DialogResult.OK)
				{
					string[] pgcFilePaths = openFileDialog.FileNames;
					synchronizer.Start(pgcFilePaths, SynchronizeWhen.ImmediateVerbose, TransferMode.Copy);
				}
			}
		}

		public override string ToolTip
		{
			get { return Calbelia.Pen.Resources.Manager.GetString("CommandImportPgcToolTip"); }
		}
	}

	public class CommandInfoPaper : AbstractCommand
	{
        protected OrganizerController m_controller = null;

        public CommandInfoPaper(string commandName, OrganizerController controller)
            : base(commandName)
		{
            m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
        {
            m_controller.InfoPaper();
		}

		public override string ToolTip
		{
			get { return Calbelia.Pen.Resources.Manager.GetString("CommandInfoPaperToolTip"); }
		}
	}

    public class CommandIoTags : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandIoTags(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // Reprocessing runs only when the user answers Yes in the confirmation box; No returns
            // without side effects.
            if (MessageBox.Show(m_controller.View, Calbelia.Pen.Resources.Manager.GetString("ConfirmReprocessIoTagsText"),
                Calbelia.Pen.Resources.Manager.GetString("ConfirmReprocessIoTagsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                m_controller.RunIoTags();
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandIoTagsToolTip"); }
        }
    }

    public class CommandIoTagsContext : DefaultCommandContext
    {
        public CommandIoTagsContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            // Needs at least one selected document, and the selection must not be in the trash.
            return m_controller.OneDocumentAtLeastIsSelected && m_controller.SelectedDocumentIsNotInTrash;
        }
    }

    public class CommandEditIoLexicon : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandEditIoLexicon(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // Opens the dictionary editor on the IO software lexicon's current words.
            DictionaryEditorForm editor = new DictionaryEditorForm(DictionaryType.Custom);
            Calbelia.Lexicons.ILexicon lexicon = LexiconsManager.GetManager().IoSoftwareLexicon;

            editor.Dictionary = lexicon.Words;

            // Only OK writes the edited words back and saves the lexicon to the path built from
            // its id name, so Cancel leaves both memory and disk unchanged.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                lexicon.Words = editor.Dictionary;
                Calbelia.Lexicons.LexiconSerializer.Save(lexicon, LexiconsConfiguration.GetIOLexiconPath(lexicon.Id.Name));
            }
        }

        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandEditIOLexicon"); }
        }
    }

    public class CommandLaunchEditor : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandLaunchEditor(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.LaunchEditor();
        }

        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandLaunchEditorToolTip"); }
        }

        public override string Text
        {
            get { return Resources.Manager.GetString("CommandLaunchEditorDescription"); }
        }
    }

    public class CommandLaunchEditorContext : DefaultCommandContext
    {
        public CommandLaunchEditorContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            // Enabled exactly when SelectedDocumentIsNotInTrash is false.
            return !m_controller.SelectedDocumentIsNotInTrash;
        }
    }

    public class CommandMainFolders : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandMainFolders(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.MainFolders();
        }
    }

    public class CommandMainFoldersContext : DefaultCommandContext
    {
        public CommandMainFoldersContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        /// <summary>
        /// The command shows as marked while the folder pane is not showing all folders.
        /// </summary>
        public override bool Marked(bool commandRunnable)
        {
            return !m_controller.View.FolderPane.ViewAllFolders;
        }

        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandMainFoldersToolTip"); }
        }
    }

	public class CommandNextDocument : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandNextDocument(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.NextDocument();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandNextDocumentToolTip"); }
		}
	}

	public class CommandNextDocumentContext : DefaultCommandContext
	{
		public CommandNextDocumentContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override bool Enabled(bool commandRunnable)
        {
            // Needs more than one document in the container that matches the selection: the
            // regular container for a non-unfiled folder, the unfiled container otherwise. A
            // container with one document, or a null container, keeps the command disabled.
            if (m_controller.SelectedFolderIsNotUnfiled && m_controller.View.NavigationPane.DocumentContainer != null &&
                m_controller.View.NavigationPane.DocumentContainer.Documents.Length > 1)
                return true;

            if (m_controller.SelectedFolderIsUnfiled && m_controller.View.NavigationPane.UnfiledDocumentContainer != null &&
                m_controller.View.NavigationPane.UnfiledDocumentContainer.Documents.Length > 1)
                return true;

            return false;
        }
	}

	public class CommandPreviousDocument : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandPreviousDocument(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.PreviousDocument();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandPreviousDocumentToolTip"); }
		}
	}

	public class CommandPreviousDocumentContext : DefaultCommandContext
	{
		public CommandPreviousDocumentContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

        public override bool Enabled(bool commandRunnable)
        {
            // Same rule as the next-document context: more than one document in the container that
            // matches the current folder kind.
            if (m_controller.SelectedFolderIsNotUnfiled && m_controller.View.NavigationPane.DocumentContainer != null &&
                m_controller.View.NavigationPane.DocumentContainer.Documents.Length > 1)
                return true;

            if (m_controller.SelectedFolderIsUnfiled && m_controller.View.NavigationPane.UnfiledDocumentContainer != null &&
                m_controller.View.NavigationPane.UnfiledDocumentContainer.Documents.Length > 1)
                return true;

            return false;
        }
    }

    public class CommandPrint : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandPrint(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.Print();
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandPrintToolTip"); }
        }
    }

    public class CommandPrintingContext : DefaultCommandContext
    {
        public CommandPrintingContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            // All three must hold: a selection exists, it is not in the trash, and a printer is
            // available.
            return m_controller.OneDocumentAtLeastIsSelected && m_controller.SelectedDocumentIsNotInTrash && m_controller.PrinterAvailable;
        }
    }

    public class CommandOptions : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandOptions(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.Options();
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandOptionsToolTip"); }
        }
    }

    public class CommandPenSettings : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandPenSettings(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.PenSettings();
        }

        public override string ToolTip
        {
            get { return Calbelia.Pen.Resources.Manager.GetString("CommandPenSettingsToolTip"); }
        }
    }

    public class CommandPersistWindowState : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandPersistWindowState(string commandName, OrganizerController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.PersistWindowState();
        }
    }

	public class CommandGroupSilently : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandGroupSilently(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
            m_controller.GroupSilently();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandGroupSilentlyToolTip"); }
		}
	}

	public class CommandGroupSilentlyContext : DefaultCommandContext
	{
		public CommandGroupSilentlyContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
			// Grouping without asking is offered only when no download is running and grouping is
			// not set to ask for a destination. The selected documents must also be outside the
			// trash and none of them may be a form.
			return !m_controller.DownloadProcessing && !m_controller.DocumentGroupingView.AskMeWhereToGroup && m_controller.SelectedDocumentsAreNotInTrash && m_controller.NoSelectedDocumentIsForm;
		}
	}

	public class CommandEmptyTrashContext : DefaultCommandContext
	{
		public CommandEmptyTrashContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
			return m_controller.TrashIsNotEmpty;
		}
	}

	public class CommandEmptyTrashFromContextualMenuContext : DefaultCommandContext
	{
		public CommandEmptyTrashFromContextualMenuContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
			// The contextual-menu variant also requires the trash itself to be the selected
			// folder.
			return m_controller.SelectedFolderIsTrash && m_controller.TrashIsNotEmpty;
		}

		public override object ToolTipTarget
		{
			// Tooltips for this context go to the view's contextual help panel instead of the
			// control.
			get { return m_controller.View.ContextualHelpPanel; }
		}
	}


	public class CommandExit : AbstractCommand
	{
        protected OrganizerController m_controller = null;

        public CommandExit(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.Exit();
        }

        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandExitToolTip"); }
        }
    }


    public class CommandEmptyTrash : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandEmptyTrash(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.EmptyTrash();
        }

        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandEmptyTrashToolTip"); }
        }
    }

	public class CommandEndRenameDocument : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandEndRenameDocument(string commandName, OrganizerController controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// The notification data must be an object array with the source ListView, the
			// LabelEditEventArgs and the renamed IDocument, in that order.
			Require.IsTrue(e is NotificationEventArgs); 
			object commandArgs = ((NotificationEventArgs) e).Data;
			object[] args = commandArgs as object[];
			ListView sourceListView = (ListView) args[0];
			LabelEditEventArgs labelEditEventArgs = (LabelEditEventArgs) args[1];
			IDocument document = (IDocument) args[2];

			// A null label means the edit produced no new text; the edit is cancelled so the list
			// keeps the old name.
			if (null == labelEditEventArgs.Label)
			{
                labelEditEventArgs.CancelEdit = true;
				return;
			}

            // The controller's result is used only as a gate: null rejects the name, and the
            // rename itself uses the label typed by the user.
            string label = m_controller.MakeFileNameValid(labelEditEventArgs.Label);
            if (null == label)
            {
                labelEditEventArgs.CancelEdit = true;
                return;
            }

            // Only space characters are trimmed, so "  Notes " becomes "Notes" while tabs or line
            // breaks remain.
            string newDocumentName = labelEditEventArgs.Label.Trim(' ');
            // When the controller refuses the rename, cancelling the edit makes the list show the
            // old name again.
            if (!m_controller.EndRenameDocument(document, newDocumentName))
            {
                labelEditEventArgs.CancelEdit = true;
            }
		}
    }

    public class CommandEndRenameDocumentContext : DefaultCommandContext
    {
        public CommandEndRenameDocumentContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Enabled(bool commandRunnable)
        {
            return true;
        }
    }

    public class CommandEndRenameFolder : AbstractCommand
    {
        protected OrganizerController m_controller = null;

        public CommandEndRenameFolder(string commandName, OrganizerController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // The notification data holds the IFolder at index 0 and, at index 1, either a
            // LabelEditEventArgs from a list view or a NodeLabelEditEventArgs from a tree view.
            Require.IsTrue(e is NotificationEventArgs);
            object commandArgs = ((NotificationEventArgs)e).Data;
            object[] args = commandArgs as object[];
            IFolder folder = (IFolder)args[0];

            Require.IsTrue((args[1] is LabelEditEventArgs) ||
            (args[1] is NodeLabelEditEventArgs));

            // Both branches apply the same steps (null check, validation, controller rename) but
            // differ in how they trim.
            if (args[1] is LabelEditEventArgs)
            {
                LabelEditEventArgs labelEditEventArgs = args[1] as LabelEditEventArgs;

                if (null == labelEditEventArgs.Label)
                {
                    labelEditEventArgs.CancelEdit = true;
                    return;
                }
				// Validation runs on the trimmed label, so a name made only of spaces becomes
				// empty and is rejected as an empty name. Mono edits a large-icon label in a
				// multi-line box, where Enter adds a line break before it ends the edit: it is trimmed too.
				if(!ValidateFolderName(labelEditEventArgs.Label.Trim()))
				{
                    labelEditEventArgs.CancelEdit = true;
                    return;
                }

                string newFolderName = labelEditEventArgs.Label.Trim();
                // The edit stays open only when the controller accepts the rename; false cancels
                // it and restores the old label.
                labelEditEventArgs.CancelEdit = !m_controller.EndRenameFolder(folder, newFolderName);
            }
            else // args[1] is NodeLabelEditEventArgs
            {
                // Tree-node edits are trimmed only of spaces, unlike the list branch, which trims
                // all whitespace.
                NodeLabelEditEventArgs labelEditEventArgs = args[1] as NodeLabelEditEventArgs;

                if (null == labelEditEventArgs.Label)
                {
                    labelEditEventArgs.CancelEdit = true;
                    return;
                }
				if(!ValidateFolderName(labelEditEventArgs.Label.Trim(' ')))
				{
                    labelEditEventArgs.CancelEdit = true;
                    return;
                }

                string newFolderName = labelEditEventArgs.Label.Trim(' ');
                // The controller's boolean result sets CancelEdit, so a refused rename keeps the
                // old node text.
                labelEditEventArgs.CancelEdit = !m_controller.EndRenameFolder(folder, newFolderName);
            }
        }
		
		/// <summary>
		/// Reports the first failing rule in a stop message box and returns false. The empty check
		/// runs first, so a blank name gets the empty-name reason and never reaches
		/// PathServices.IsNameValid.
		/// </summary>
		private bool ValidateFolderName(string name)
		{
			if (0 == name.Length)
			{
				// The error template receives the rejected name and a reason string; for an empty
				// name the first argument is empty.
				MessageBox.Show(
					String.Format(Resources.Manager.GetString("ErrorRenamingFolderMessage"), name, Resources.Manager.GetString("ReasonEmptyName")), 
					Resources.Manager.GetString("ErrorRenamingFolderWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			if (!PathServices.IsNameValid(name))
			{
				MessageBox.Show(
					String.Format(Resources.Manager.GetString("ErrorRenamingFolderMessage"), name, Resources.Manager.GetString("ReasonInvalidCharsInName")), 
					Resources.Manager.GetString("ErrorRenamingFolderWindowTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			return true;
		}
    }

	public class CommandEndRenameFolderContext : DefaultCommandContext
	{
        public CommandEndRenameFolderContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
		}

		public override bool Enabled(bool commandRunnable)
        {
            // Folder renames are refused while a download is being processed.
            return !m_controller.DownloadProcessing;
        }
	}
}
