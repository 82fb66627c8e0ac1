namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Threading;
	using System.Diagnostics;

	using System.Windows.Forms;

	using Calbelia.FileSystem.AccessManager;

	using Calbelia.Diagnostics.Log;

	using Calbelia.Runtime;

	using Calbelia.UI.CommandLine;

	using Calbelia.Win32;

	using Calbelia.Windows.Forms;
	using System.Runtime.Remoting;
	
	using Calbelia.Pen;
	using Calbelia.Pen.Ink.HandwrittenData;


#if !OFFICE_CONNECT
	public class Organizer
	{
		#region Properties

		[NonSerialized] private static Log Log = new Log();

		#endregion

		#region Methods

		[STAThread]
		public static void Main( string[] args )
		{
			try
			{
				Calbelia.Pen.Configuration.SetCurrentUICulture();

				// It should NEVER start more than once.
				if( CommandLineApplication( args ) )
				{
					return;
				}

				SingletonApplication.Run( "{9AF51624-D4C7-4ad1-B898-2DC46A66207E}",
					new MainHandler( InteractiveApplication ), args );
			}
			catch( Exception e )
			{
				Log.Error( e );
			}
		}

		private static bool CommandLineApplication( string[] args )
		{
			bool makingCommandLineApplication = false;
			CommandLineParser parser = new CommandLineParser();
			parser.AddAllowedOption( "group", CommandLineOptionType.BooleanOption );
			parser.AddAllowedOption( "ungroup", CommandLineOptionType.BooleanOption );
			parser.AddAllowedOption( "open", CommandLineOptionType.BooleanOption );

			parser.Parse( args );

			makingCommandLineApplication = parser.Options.Count > 0;

			if( !makingCommandLineApplication )
			{
				return false;
			}

			Thread.CurrentThread.Name = "CommandLineOrganizer";

			OrganizerController controller = new OrganizerController( args );

			controller.View = new CommandLineView();
			controller.DocumentGroupingView = null;
			controller.Persistence = new OrganizerPersistence();

			SenderId organizerSenderId = new SenderId( "ShellExtension",
				Process.GetCurrentProcess().Id );

			controller.FileAccessManagerClient = new AccessManager( organizerSenderId );

			controller.FileAccessManagerClient.SenderFilters.Add(
				new ExcludeMe( organizerSenderId ) );

			controller.LoadRepository();

			controller.View.DocumentEditor.Controller.FileAccessManagerClient
				= controller.FileAccessManagerClient;

			controller.SynchronizerClient = (ISynchronizerClient) NullObject.ForType(
				typeof( ISynchronizerClient ) );

			controller.SoftwareConfigurationClient = (ISoftwareConfigurationClient) NullObject.ForType(
				typeof( ISoftwareConfigurationClient ) );

			if( parser.Options["group"] != null )
			{
				controller.Group( Functions.DocumentsWithPaths( 
					parser.Arguments, controller.Repository ) );

				return true;
			}

			if( parser.Options["ungroup"] != null )
			{
				controller.Ungroup( Functions.DocumentWithPath( 
					parser.Arguments[ 0 ], controller.Repository ) );

				return true;
			}

			if( parser.Options["open"] != null )
			{
				controller.Open( Functions.DocumentWithPath( 
					parser.Arguments[ 0 ], controller.Repository ) );

				return true;
			}

			return true;
		}

		private static void InteractiveApplication( string[] args )
		{
			OrganizerController controller = null;

			try
			{
				Thread.CurrentThread.Name = "InteractiveOrganizer";

				controller = new OrganizerController( args );

				controller.SplashController.Show();

				controller.SplashController.Text = Resources.SplashStringStartingApplication;

				controller.View = new InteractiveView( controller );

				controller.DocumentGroupingView = new DocumentGroupingView( controller );

				controller.Persistence = new OrganizerPersistence();

				SenderId organizerSenderId = new SenderId( "Organizer",
					Process.GetCurrentProcess().Id );

				controller.FileAccessManagerClient = new AccessManager( organizerSenderId,
					controller );

				controller.FileAccessManagerClient.SenderFilters.Add(
					new ExcludeMe( organizerSenderId ) );

				controller.FileAccessManagerClient.SenderFilters.Add(
					new ExcludeSenderType( "Download" ) );

				if( Configuration.UseMockSynchronizer )
				{
					controller.FileAccessManagerClient.SenderFilters.Add(
						new ExcludeSenderType( SenderType.FileWatcher ) );
				}

				controller.View.DocumentEditor.Controller.FileAccessManagerClient
					= controller.FileAccessManagerClient;

				controller.SynchronizerClient = new SynchronizerClient( controller );

				controller.SoftwareConfigurationClient = new SoftwareConfigurationClient( controller );

				controller.DeviceEngineClient = new DeviceEngineClient( );

				controller.RestoreWindowState();

				ActiveMemoryTrimmer.Start();
				CultureSynchronizer.Start();

				Application.Run( (Form) controller.View );
			}
			finally
			{
				if( ( controller != null )
					&& ( controller.SplashController != null ) )
				{
					controller.SplashController.Kill();
				}
			}
		}

		#endregion
	}
#endif //OFFICE_CONNECT
}
