using System.IO;
using Calbelia.ApplicationInterfacers;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;


namespace Calbelia.Pen.Lexicons
{
	/// <summary>
	/// The LexiconsConfiguration class allows to initialize and access a Lexicons configuration.
	/// </summary>
	public sealed class LexiconsConfiguration
	{

		/// <summary>
		/// Keywords' lexicon name.
		/// </summary>
		public const string KeywordsLexiconName = "Keywords";

		/// <summary>
		/// IO software lexicon name.
		/// </summary>
		public const string IoSoftwareLexiconName = "IoSoftwareLexicon";

		/// <summary>
		/// Default file extension for xml files.
		/// </summary>
		private const string XmlFileExtension = ".xml";

		/// <summary>
		/// Applications manager.
		/// </summary>
		private static ApplicationsManager ApplicationsManager
		{
			get
			{
				return ApplicationsManager.GetManager();
			}
		}


		/// <summary>
		/// Gets the full path for an IO lexicon.
		/// </summary>
		/// <param name="lexiconName">Lexicon name.</param>
		/// <returns>Full path for the lexicon</returns>
		public static string GetIOLexiconPath(string lexiconName)
		{
			return BuildPath(lexiconName);
		}

		/// <summary>
		/// Gets the lexicons configuration.
		/// </summary>
		/// <value>The lexicons configuration.</value>
		public static LexiconsConfig LexiconsConfig
		{
			get
			{
				// Reads the settings file on every access, so callers see changes saved since the
				// last read.
				LexiconsConfig config = LexiconsConfigSerializer.Load();

				// A missing or unreadable file gives null. The default then switches on every
				// lexicon application and is saved, so the next read finds a file.
				if (config == null)
					config = CreateDefault();

				return config;
			}
		}


		/// <summary>
		/// Saves the lexicons config.
		/// </summary>
		/// <param name="lexiconsConfig">Lexicons config.</param>
		public static void Save(LexiconsConfig lexiconsConfig)
		{
			// A null config is ignored and nothing is written.
			if (lexiconsConfig != null)
			{
				LexiconsConfigSerializer.Save(lexiconsConfig);
			}
		}


		private static LexiconsConfig CreateDefault()
		{
			LexiconsConfig config = new LexiconsConfig();
			foreach(ApplicationName applicationName in ApplicationsManager.AllLexiconsApplicationsNames)
			{
				config.Add(new LexiconsApplication(applicationName, true));
			}

			Save(config);

			return config;
		}


		private static string BuildPath(string lexiconName)
		{
			// The name must be non-null and non-empty. For "Keywords" the result is
			// LocalApplicationData joined with "Keywords.xml".
			Require.IsNotNull(lexiconName);
			Require.IsNotEmpty(lexiconName);

			return Path.Combine(Configuration.LocalApplicationData, lexiconName) + XmlFileExtension;
		}

		static private Log Log = new Log();
	}
}
