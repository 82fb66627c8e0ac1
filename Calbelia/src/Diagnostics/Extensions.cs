using System.Globalization;

namespace Calbelia.Diagnostics.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// string.Format in the invariant culture, for text written to logs.
		/// </summary>
		public static string FormatI(this string format, params object[] args)
		{
			return string.Format(CultureInfo.InvariantCulture, format, args);
		}
	}
}
