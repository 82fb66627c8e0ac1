using System;

namespace Calbelia.Pen.Ink.HandwrittenData.Constants
{
	/// <summary>
	/// Groups custom attribute names and values; instances carry no state.
	/// </summary>
	public class CustomAttribute
	{
		public CustomAttribute()
		{
		}

		/// <summary>
		/// Contains all the custom attribute names defined in Calbelia Paper.
		/// </summary>
		public class Name
		{
      /// <summary>
			/// The average width in uints for all digits in an analog number.
			/// </summary>
      public const string CharWidth = "char-width";

      /// <summary>
      /// The average height in uints for all digits in an analog number.
      /// </summary>
			public const string CharHeight = "char-height";

			/// <summary>
			/// Type of analog number: either <see cref="Value.CharTypeUpper"/> or <see cref="Value.CharTypeDigit"/>.
			/// Character numbers can be digits or upper-case letters.
			/// </summary>
			public const string CharType = "text-type";

			/// <summary>
			/// Indicates if the value of the analog field has been recognized.
			/// </summary>
			/// <remarks>
			/// The recognized value of a handwritten number is converted to hexadecimal format
			/// and the first recognition result is chosen.
			/// In some cases recognition may not have been yet performed, ie. when casting from a version 3.1 to a version 4 handwritten file.
			/// </remarks>
      public const string RecognitionResult = "calbelia_recognition_result";

			/// <summary>
			/// Indicates whether or not analog fields should be recognized prior to submission to customer applications.
			/// </summary>
			/// <remarks>
			/// If not specified the assumption is that no analog fields should be recognized, hence assuming their recognition was done
		  /// through separate calls to the recognition element as any other handwritten data.
			/// </remarks>
			public const string RecognitionNeeded = "calbelia_recognition_needed";

			/// <remarks>
			/// Not yet supported in the SDK.
			/// </remarks>
			public const string PageNum = "page_num";

			/// <seealso cref="Calbelia.Pen.Ink.HandwrittenData.IsoLanguageCode"/>
			public const string Language = "language";

		}

		/// <summary>
		/// The allowed CharType values; files must hold these exact lowercase strings.
		/// </summary>
		public class Value
		{
      /// <remarks>
      /// Used for <see cref="Name.RecognitionResult"/> and <see cref="Name.CharType"/>.
      /// </remarks>
			public const string CharTypeUpper = "upper";

			/// <remarks>
			/// Used for <see cref="Name.RecognitionResult"/> and <see cref="Name.CharType"/>.
			/// </remarks>
			public const string CharTypeDigit = "digit";
		}
	}

	/// <summary>
	/// Region codes are written in lower case, such as "en-us"; comparisons against data should use
	/// these exact strings.
	/// </summary>
	public class IsoLanguageCode
	{
    /// <summary>German</summary>
		public const string De = "de";
    /// <summary>English</summary>
		public const string En = "en";
    /// <summary>English UK</summary>
		public const string EnUK = "en-uk";
    /// <summary>English US</summary>
		public const string EnUS = "en-us";
    /// <summary>Spanish</summary>
		public const string Es = "es";
    /// <summary>French</summary>
		public const string Fr = "fr";
    /// <summary>Italian</summary>
		public const string It = "it";
    /// <summary>Swedish</summary>
		public const string Sv = "sv";
    /// <summary>Dutch</summary>
		public const string Nl = "nl";
    /// <summary>No language </summary>
    public static readonly string None = String.Empty;
	}
}
