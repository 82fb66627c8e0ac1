using System;

namespace Calbelia.IO
{
	/// <summary>Provides a set of services to facilitate administration of version numbers.</summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public static class VersionServices
	{
		/// <summary>Converts a string into a version.</summary>
		public static System.Version GetVersion(string input)
		{
			const string pattern = @"^(?<MAJOR>\d+)\.(?<MINOR>\d+)\.(?<BUILD>\d+)(\.(?<REVISION>\d+))?";
			var match = System.Text.RegularExpressions.Regex.Match(input, pattern);
			if (!match.Success)
			{
				// Failure returns 0.0, which IsValidVersion treats as invalid.
				return new System.Version();
			}

			var revision = match.Groups["REVISION"].Value;
			return new System.Version(
				Convert.ToInt32(match.Groups["MAJOR"].Value),
				Convert.ToInt32(match.Groups["MINOR"].Value),
				Convert.ToInt32(match.Groups["BUILD"].Value),
				(revision.Length == 0) ? 0 : Convert.ToInt32(match.Groups["REVISION"].Value));
		}

		/// <summary>Return true if the string has a pattern that can be converted into a valid version.</summary>
		public static bool IsValidVersion(string input)
		{
			var version = GetVersion(input);
			var compare = version.CompareTo(new System.Version());
			// Only versions greater than 0.0 count, so "0.0.0" is reported invalid.
			return (compare > 0);
		}
	}
}
