using Calbelia.IO;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// The .pen file format versions this library reads and writes. 1.0 holds one page inside the
	/// Doc element, 2.0 adds Pages and compressed layers, 3.0 adds private data sets.
	/// </summary>
	public sealed class VersionManager
	{
		private VersionManager()
		{
		}

		/// <summary>Single page format, numbers written in the fr-CH culture.</summary>
		public static readonly FileVersion FileVersion_1_0 = new FileVersion("1.0");

		/// <summary>Multi page format with compressed layers.</summary>
		public static readonly FileVersion FileVersion_2_0 = new FileVersion("2.0");

		/// <summary>2.0 plus private data sets on documents and pages.</summary>
		public static readonly FileVersion FileVersion_3_0 = new FileVersion("3.0");

		/// <summary>The version new documents get and saves use by default.</summary>
		public static FileVersion MostRecentFileVersion
		{
			get { return FileVersion_3_0; }
		}

		/// <summary>
		/// Tells whether files of the given version can be read and written.
		/// </summary>
		public static bool SupportVersion(FileVersion version)
		{
			return version == FileVersion_1_0
				|| version == FileVersion_2_0
				|| version == FileVersion_3_0;
		}
	}
}
