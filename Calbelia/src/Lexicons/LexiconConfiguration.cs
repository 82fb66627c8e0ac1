namespace Calbelia.Lexicons
{
	using System.IO;

	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Core;
 
	/// <summary>
	/// This class purpose is to Load and Store the Calbelia.Core.Lexikon.Lexicon class behaviour.
	/// </summary>
	public class LexiconConfiguration
	{		
		// ABOUT THE LEXICONSTORE

		/// <summary>
		/// local values
		/// </summary>
		const string XmlFileExtension	= @".xml";
		/// <summary>
		/// Relative part appended to the user data directory; the trailing backslash lets the
		/// lexicon name be joined directly.
		/// </summary>
		const string LexiconsPath		= @"Calbelia\Lexicons\";

		/// <summary>
		/// Returns lexicons directory path
		/// </summary>
		public static string GetLexiconPath(string lexiconName)
		{
			return BuildPath(lexiconName);
		}

		/// <summary>
		/// Assemble the lexicons database path.
		/// </summary>
		/// <param name="lexiconName">Name of the lexicon.</param>
		/// <returns> returns the lexicon path.</returns>
		private static string BuildPath(string lexiconName)
		{
			Require.IsNotNull(lexiconName);
			Require.IsNotEmpty(lexiconName);

			string lexiPath				= Core.Environment.LocalCurrentUserDataDirectory
										+ LexiconsPath;

			// Example: name "words" gives "<user data>Calbelia\Lexicons\words.xml"; the name
			// carries no extension of its own.
			return Path.Combine(lexiPath, lexiconName) + XmlFileExtension;
		}
	}
}
