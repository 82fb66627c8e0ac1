/*
 * Hosts the text converter process. Main parses the command line into a file path, page number and
 * new-document flag, starts the culture and memory helpers and passes those values to Create.
 * Create builds a TextConverterController and attaches a file access manager, a software
 * configuration client and a TextConverterView to it, then starts it. Main runs the view as the
 * application's form, and Show, ShowDialog and Hide only delegate to the controller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Pen;
using Calbelia.UI.CommandLine;
using Calbelia.Win32;

namespace Calbelia.Pen.TextConverter
{
	public class TextConverterComponent : ITextConverter
	{
		[NonSerialized]
		private static Log Log = new Log();

		#region Constants

        /// <summary>
        /// Specifies a selection page command line option.
        /// </summary>
        private const string SELECT_PAGE_COMMAND_LINE_OPTION = "page";

        /// <summary>
        /// Specifies a new document command line option.
        /// </summary>
        private const string NEW_DOCUMENT_COMMAND_LINE_OPTION = "new";

		#endregion
		#region Variables

		/// <summary>
		/// Controlleur.
		/// </summary>
		private TextConverterController m_controller = null;
		
		/// <summary>
		/// Affichage.
		/// </summary>
		private ITextConverterView m_view = null;
		
		#endregion
		
		#region Constructor
		
		
		/// <summary>
		/// The steps run in a fixed order. The controller is built first because the access
		/// manager, configuration client and view constructors all take it, and the view is
		/// assigned to the controller before Start is called.
		/// </summary>
		public static ITextConverter Create(string filePath, int selectedPage, bool newDocument)
		{
			TextConverterComponent converter = new TextConverterComponent();
			
			// Création du controleur.
			converter.Controller = new TextConverterController(filePath, selectedPage, newDocument);

			// create the file access manager
	        SenderId fileAccessManagerSenderId =
				new SenderId("TextConverter", Process.GetCurrentProcess().Id);
			// One SenderId is both the manager's identity and the ExcludeMe filter, so the filter
			// matches messages carrying this process's own id.
			converter.Controller.FileAccessManagerClient = new AccessManager(
				fileAccessManagerSenderId, converter.Controller);
			// Exclude this process
			converter.Controller.FileAccessManagerClient.SenderFilters.Add(
				new ExcludeMe(fileAccessManagerSenderId));

			// create the software configuation manager client
			converter.Controller.SoftwareConfigurationClient =
				new SoftwareConfigurationClient(converter.Controller);

			// create the view
			converter.View = new TextConverterView(converter.Controller);
			
			// view > controller
			converter.Controller.View = converter.View;
			converter.Controller.Start();
			
			return converter;
		}
		
		#endregion
		
		
		protected TextConverterController Controller
	    {
            get
            {
            	return m_controller;
            }
            
            set
		    {
		    	m_controller = value;
		    }
        }
		
		public ITextConverterView View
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
				    	
		[STAThread]
		public static int Main( string[] args )
		{
			try
			{
				Calbelia.Pen.Configuration.SetCurrentUICulture();
				// Command line arguments
	            string filePath = null;
	            // Stays 0 when no page option is given.
	            int selectedPage = 0; // only when filePath is present
	            bool newDocument = false;
				
						
				CommandLineParser parser = new CommandLineParser();
				parser.AddAllowedOption(SELECT_PAGE_COMMAND_LINE_OPTION, CommandLineOptionType.IntegerOption);
				parser.AddAllowedOption(NEW_DOCUMENT_COMMAND_LINE_OPTION, CommandLineOptionType.BooleanOption);
				parser.Parse(args);
				
				// Only the first positional argument becomes the file path, and any further ones
				// are ignored.
				if (parser.Arguments.Length > 0)
				{
					filePath = parser.Arguments[0];
				}
				if (parser.Options[SELECT_PAGE_COMMAND_LINE_OPTION] != null)
				{
					// The unboxing cast depends on the option having been registered above as an
					// IntegerOption.
					selectedPage = (int)parser.Options[SELECT_PAGE_COMMAND_LINE_OPTION];
				}
				if (parser.Options[NEW_DOCUMENT_COMMAND_LINE_OPTION] != null)
				{
					newDocument = (bool)parser.Options[NEW_DOCUMENT_COMMAND_LINE_OPTION];
				}
				
				
				// computer memory management section
				CultureSynchronizer.Start();
				ActiveMemoryTrimmer.Start();


				ITextConverter converter =
					TextConverterComponent.Create(filePath, selectedPage, newDocument);			
		    	
				// Blocks until the form closes, after which Main returns 0.
				Application.Run(converter.View as Form);
				
				
				return 0;
			}
		    catch (Exception e)
			{
				// Any exception from parsing, setup or the message loop is logged with its stack
				// trace and turned into exit code -1.
				string errorMessage = "TextConverter.Main" + e.Message + Environment.NewLine + e.StackTrace;
				Log.Error(errorMessage);
				return -1;
			}  	
		}
	}
}
