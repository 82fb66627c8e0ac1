using System;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Calbelia.Diagnostics.Log;
using Calbelia.Runtime;


namespace Calbelia.Pen.Gds
{
	/// <summary>
	/// Summary description for Installer.
	/// </summary>
	[RunInstaller( true )]
	public class Installer : System.Configuration.Install.Installer
	{
		#region Instance attributes

		[NonSerialized]
		private Log Log = new Log();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion Instance attributes

		#region Construction

		/// <summary>
		/// Constructor
		/// </summary>
		public Installer()
		{
			// Settings must be set up before anything reads Resources, whose static constructor
			// takes Configuration.Brand.
			Settings.Initialize();

			// This call is required by the Designer.
			InitializeComponent();
		}

		#endregion Construction

		#region Implementation of Installer

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Finälize installation
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install( IDictionary stateSaver )
		{
            Log.LogMethodEntry();
			
			// The base installer runs before registration, so a failure below still follows the
			// base install.
			base.Install(stateSaver);
			
			try
			{
				// Check "GdsLanguage" parameter : update current language & sub-language according to it
				if ( this.Context != null && this.Context.Parameters.ContainsKey( "GdsLanguage" ) )
				{
					// Retrieve parameter = <current language identifier>&0xFF
					string value = this.Context.Parameters[ "GdsLanguage" ];
					if ( value != null && value.Length > 0 )
					{
						// Only the low eight bits of the given number are kept as the culture
						// identifier, so the UI culture falls back to a primary-language-only
						// culture. A non-numeric value throws here and cancels setup.
						Thread.CurrentThread.CurrentUICulture = new CultureInfo( int.Parse( value ) & 0xff );
					}
				}

				// Register component's server
				RegistrationServices reg_service = new ComRegistrationServices();
				// SetCodeBase records the assembly path so the search host can load it from
				// outside the global assembly cache.
				reg_service.RegisterAssembly( Assembly.GetExecutingAssembly(), AssemblyRegistrationFlags.SetCodeBase );

				// Register component's file type & query command
				Indexer.Register();
			}
			catch ( Exception e )
			{
                Log.Error(e);

                string message = string.Format( Resources.Manager.GetString( "PlugInSetupCancelled" ), Resources.Manager.GetString( "ProductName" ) );
				// Any failure is reported as InstallException so the installer cancels and runs
				// Rollback.
				throw new InstallException( message );
			}
		}

		/// <summary>
		/// Undo the changes made by the Install method (if the setup fails)
		/// </summary>
		/// <param name="savedState"></param>
		public override void Rollback( IDictionary savedState )
		{
            Log.LogMethodEntry();
			
			base.Rollback( savedState );
			
			// Errors are only logged here so rollback continues without masking the original
			// install failure.
			try
			{
				// Unregister component's file type & query command
				Indexer.Unregister();

				// Unregister component's server
				RegistrationServices reg_service = new ComRegistrationServices();
				reg_service.UnregisterAssembly( Assembly.GetExecutingAssembly() );
			}
			catch ( Exception e )
			{
                Log.Error(e);
			}
		}

		/// <summary>
		/// Execute when uninstalling the Google Desktop Search Plug-In
		/// </summary>
		/// <param name="savedState"></param>
		public override void Uninstall( IDictionary savedState )
		{
            Log.LogMethodEntry();
			
			base.Uninstall( savedState );
			
			try
			{
				// Unregister component's file type & query command
				Indexer.Unregister();

				// Unregister component's server
				RegistrationServices reg_service = new ComRegistrationServices();
				reg_service.UnregisterAssembly( Assembly.GetExecutingAssembly() );
			}
			catch ( Exception e )
			{
                Log.Error(e);
				// Unlike Rollback, uninstall failures are rethrown and abort the uninstall.
				throw;
			}
		}

		#endregion Implementation of Installer

	}
}
