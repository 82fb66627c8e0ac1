using System;
using System.IO;

using Calbelia.Configuration;
using Calbelia.Profile;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Startup protocol of this package: makes sure the document repository exists.
	/// </summary>
	public class Startup : StartupProtocol
	{
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log;

		/// <summary>
		/// Runs once per process, before any instance is created or DocumentsDir is read.
		/// Settings.Initialize must precede the Configuration.DocumentsDir reads below.
		/// </summary>
		static Startup()
		{
			Log = new Calbelia.Diagnostics.Log.Log();
			Settings.Initialize();
		}

		/// <summary>Creates the startup protocol using the package profile section.</summary>
		public Startup() : base(new SingleSectionProfile(ProfileRepository.CurrentProduct, "HandWrittenData"))
		{
		}

		/// <summary>Creates the startup protocol using the given profile.</summary>
		protected Startup(ISingleSectionProfile profile) : base(profile)
		{
		}

		protected override void OnRegularLaunch()
		{
			Log.MethodEntry(new object[0]);
			// A regular launch builds only the partial repository, without predefined user
			// folders. Every install and reinstall path below passes true.
			BuildRepositoryIfNeeded(Configuration.DocumentsDir, false);
		}

		protected override void OnFirstLaunchAfterReinstall()
		{
			Log.MethodEntry(new object[0]);
			BuildRepositoryIfNeeded(Configuration.DocumentsDir, true);
		}

		protected override void OnFirstLaunchAfterInstall()
		{
			Log.MethodEntry(new object[0]);
			BuildRepositoryIfNeeded(Configuration.DocumentsDir, true);
		}

		protected override void OnFirstLaunchAfterBadInstall()
		{
			Log.MethodEntry(new object[0]);
			BuildRepositoryIfNeeded(Configuration.DocumentsDir, true);
		}

		protected override void OnFirstLaunchAfterBadInstallLimitedRights()
		{
			Log.MethodEntry(new object[0]);
			BuildRepositoryIfNeeded(Configuration.DocumentsDir, true);
		}

		/// <summary>
		/// Gets or sets the documents directory; getting it builds the repository if needed.
		/// </summary>
		public static string DocumentsDir
		{
			// Every read attempts to build the repository, so each access costs a create-and-save
			// attempt. Failures are only logged, so the path is returned even when nothing was
			// created.
			get
			{
				Log.MethodEntry(new object[0]);
				string documentsDir = Configuration.DocumentsDir;
				BuildRepositoryIfNeeded(documentsDir, false);
				return documentsDir;
			}
			set
			{
				// Setting the path does not build anything; the next get does.
				Configuration.DocumentsDir = value;
			}
		}

		/// <summary>Creates the repository if needed, logging any failure.</summary>
		protected static void BuildRepositoryIfNeeded(string repositoryPath, bool createPredefinedUserFolders)
		{
			Log.MethodEntry(new object[0]);
			// Swallows every exception after logging it with the path, so startup and the
			// DocumentsDir getter never fail on repository creation.
			try
			{
				CreateRepositoryIfNeeded(repositoryPath, createPredefinedUserFolders);
			}
			catch (Exception e)
			{
				Log.ErrorId(repositoryPath, e);
			}
		}

		/// <summary>Creates and saves the repository at the given path.</summary>
		protected static void CreateRepositoryIfNeeded(string repositoryPath, bool createPredefinedUserFolders)
		{
			Log.MethodEntry(new object[] { repositoryPath, createPredefinedUserFolders });
			new DirectoryInfo(repositoryPath);
			IRepository repository = createPredefinedUserFolders
				? Factory.CreateRepositoryCompleteForSaving(repositoryPath)
				: Factory.CreateRepositoryPartialForSaving(repositoryPath);
			// The ".pen" extension and the root path are handed to the serializer, which writes
			// the repository to that same path.
			RepositorySerializer serializer = new RepositorySerializer(".pen", repositoryPath);
			serializer.Save(repository, repositoryPath, true);
			Log.MethodExitId(repositoryPath);
		}
	}
}
