using System.Globalization;

namespace Calbelia.Globalization
{
	public static class CompareInfoExtensions
	{
		/// <summary>
		/// Whether source ends with suffix; index is where the suffix starts in source, or -1.
		/// </summary>
		public static bool EndsWith(this CompareInfo compareInfo, string source, string suffix, out int index)
		{
			index = -1;
			if (!compareInfo.IsSuffix(source, suffix))
			{
				return false;
			}
			index = compareInfo.LastIndexOf(source, suffix);
			return index >= 0;
		}
	}
}
