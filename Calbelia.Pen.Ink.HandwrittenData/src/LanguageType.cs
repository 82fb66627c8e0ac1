namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Language of a document.
	/// </summary>
	public enum LanguageType
	{
		/// <summary>No language.</summary>
		None = 0,

		/// <summary>Dutch.</summary>
		Dutch = 1,

		/// <summary>English (United Kingdom).</summary>
		EnglishUK = 2,

		/// <summary>English (United States).</summary>
		EnglishUS = 4,

		/// <summary>French.</summary>
		French = 8,

		/// <summary>German.</summary>
		German = 16,

		/// <summary>Italian.</summary>
		Italian = 32,

		/// <summary>Portuguese.</summary>
		Portuguese = 64,

		/// <summary>Spanish.</summary>
		Spanish = 128,

		/// <summary>Swedish.</summary>
		Swedish = 256,

		/// <summary>All languages.</summary>
		All = 511,

		/// <summary>Danish.</summary>
		Danish = 512,

		/// <summary>Norwegian.</summary>
		Norway = 1024,

		// Names other projects use for the same languages.
		/// <summary>Same as <see cref="None"/>.</summary>
		Undefined = None,
		/// <summary>Same as <see cref="None"/>.</summary>
		NotSupportedOrUnknown = None,
		/// <summary>Same as <see cref="EnglishUK"/>.</summary>
		English = EnglishUK
	}
}
