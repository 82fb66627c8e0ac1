/*
 * Responds to the launch kinds reported by the StartupProtocol base, reading that state from the
 * organizer profile by default. Each first launch after an install, reinstall or bad install seeds
 * the documents directory: it saves a repository there, then copies a sample file into the
 * repository's samples folder. A regular launch, or a bad install with limited rights, only logs
 * method entry.
 */
namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Windows.Forms;
	using System.IO;

	using Calbelia.Configuration;

	using Calbelia.Diagnostics.Log;

	using Calbelia.Profile;

	using Calbelia.Pen.Ink.HandwrittenData;

	public class Startup : StartupProtocol
	{
		[NonSerialized] private static Log Log = new Log();

		public Startup() : this( Configuration.OrganizerProfile )
		{
		}

		/// <summary>
		/// Protected, so derived classes can supply a profile other than the organizer's.
		/// </summary>
		protected Startup( ISingleSectionProfile profile )
			: base(profile)
		{
		}
		
		protected override void OnRegularLaunch()
		{
			Log.MethodEntry();
		}

		protected override void OnFirstLaunchAfterReinstall()
		{
			Log.MethodEntry();

			CopySampleFile();
		}
		
		protected override void OnFirstLaunchAfterInstall()
		{
			Log.MethodEntry();

			CopySampleFile();
		}
		
		protected override void OnFirstLaunchAfterBadInstall()
		{
			Log.MethodEntry();

			CopySampleFile();
		}

		protected override void OnFirstLaunchAfterBadInstallLimitedRights()
		{
			Log.MethodEntry();

			// Does nothing
		}

		protected void CopySampleFile()
		{
			IRepository repository = Factory.CreateRepositoryCompleteForSaving(
				Calbelia.Pen.Configuration.DocumentsDir );

			// The repository is saved before the copy below, which targets a subfolder of the same
			// documents directory.
			RepositorySerializer serializer = new RepositorySerializer( ".pen", Calbelia.Pen.Configuration.ProductDir );
			serializer.Save( repository, Calbelia.Pen.Configuration.DocumentsDir, true );

			// The sample's name comes from shared resources plus the .pen extension, the same
			// extension the serializer is given.
			string fileName = Calbelia.Pen.Resources.StringSampleFilename + ".pen";
			string sourcePath = Calbelia.Pen.Configuration.SampleFileDir;
			string destinationPath = Path.Combine( Calbelia.Pen.Configuration.DocumentsDir, Folders.SamplesName );

			try
			{
				// Overwrite is true, so a sample already present is replaced; a failed copy is
				// only logged as a warning and does not stop startup.
				File.Copy( Path.Combine( sourcePath, fileName ),
					Path.Combine( destinationPath, fileName ), true );
			}
			catch( Exception e )
			{
				Log.LogWarning( e );
			}
		}
	}
}
