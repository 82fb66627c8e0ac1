/*
 * Builds and runs the pen editor. Main parses the command line for a file and an optional page
 * number and starts the culture and memory helpers. Create then wires a controller, a file access
 * manager client, a software configuration client and a view together, and starts the controller.
 * The view runs as the application's main form. Show, ShowDialog, Hide and Document all forward to
 * the controller. Any exception in Main is logged and becomes exit code -1.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Calbelia.Win32;
using Calbelia.Pen;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Microsoft.Win32;
using Calbelia.UI.CommandLine;
using Calbelia.FileSystem.AccessManager;


namespace Calbelia.Pen.Editor
{
	public class EditorComponent : IEditor
	{
		private const	string SELECT_PAGE_COMMAND_LINE_OPTION = "page";

		private			EditorController m_controller = null;
		private			IEditorView		 m_view = null;

		[NonSerialized]
		private static Log				Log = new Log();

		/// <summary>
		/// Order matters here. The controller must exist before its clients and the view are built
		/// from it, and Start runs only after the view and the document editor's access client have
		/// been assigned.
		/// </summary>
		public static IEditor Create(string filePath, int selectedPage)
		{
			EditorComponent editorComponent = new EditorComponent();

			editorComponent.Controller = new EditorController(filePath, selectedPage);

			SenderId senderId = new SenderId("Editor", Process.GetCurrentProcess().Id );

			editorComponent.Controller.FileAccessManagerClient = new AccessManager(senderId, editorComponent.Controller);
			// The filter is built from the same sender id, which carries this process id, that the
			// access manager itself uses.
			editorComponent.Controller.FileAccessManagerClient.SenderFilters.Add(new ExcludeMe(senderId));
			editorComponent.Controller.SoftwareConfigurationClient = new SoftwareConfigurationClient(editorComponent.Controller);

			editorComponent.View			          = new EditorView(editorComponent.Controller);
			editorComponent.Controller.View           = editorComponent.View;
			// The embedded document editor shares the editor's access manager client rather than
			// getting its own.
			editorComponent.Controller.View.DocumentEditor.Controller.FileAccessManagerClient = editorComponent.Controller.FileAccessManagerClient;
            editorComponent.Controller.View.DocumentEditor.Controller.IsEditor = true;
 
			editorComponent.Controller.Start();

			return editorComponent;
		}

		protected EditorController Controller
		{
			get{
				return m_controller;
			}
			set{
				m_controller = value;
			}
		}

		public IEditorView View{
			get{
				return m_view;
			}
			set{
				m_view = value;
			}
		}

		public void Show()
		{
			Controller.Show();
		}

		public void ShowDialog()
		{
			Controller.ShowDialog();
		}

		public void Hide()
		{
			Controller.Hide();
		}

		public Calbelia.Pen.Ink.HandwrittenData.IDocument Document
		{
			set{ Controller.Document = value; }
		}

		// The main entry point for the application.
		[STAThread]
		public static int Main(string[] args)
		{
			try
			{
				Calbelia.Pen.Configuration.SetCurrentUICulture();
    							
				string sActiveFile            = null;
				int    nSelectedPage          = 0;

				CommandLineParser cmdLineParser = new CommandLineParser();
				cmdLineParser.AddAllowedOption(SELECT_PAGE_COMMAND_LINE_OPTION, CommandLineOptionType.IntegerOption);

				cmdLineParser.Parse(args);

				// Only the first positional argument is used as the file to open. With no
				// arguments, sActiveFile stays null.
				if( cmdLineParser.Arguments.Length > 0)
				{
					sActiveFile        = cmdLineParser.Arguments[0];
				}
				
				// The page option is registered as an integer. When it is absent, the selected
				// page stays 0.
				if( cmdLineParser.Options[SELECT_PAGE_COMMAND_LINE_OPTION] != null)
				{
					nSelectedPage      = (int)cmdLineParser.Options[SELECT_PAGE_COMMAND_LINE_OPTION];
				}
			
				Calbelia.Win32.CultureSynchronizer.Start();
				Calbelia.Win32.ActiveMemoryTrimmer.Start();

				IEditor editor	= EditorComponent.Create(sActiveFile, nSelectedPage);
			
                // This blocks until the form closes. The cast throws if the view is not a Form,
                // and that exception is caught below like any other.
                Application.Run((Form)editor.View);

				return 0;
			}
			catch(Exception ex)
			{
				// The message text follows the prefix directly, and the stack trace comes after it
				// on a new line.
				string sEx = "Editor.Main" + ex.Message + Environment.NewLine + ex.StackTrace;
				Log.Error(sEx);

				return -1;
			}
		}
	}
}
