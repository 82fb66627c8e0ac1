using System;

namespace Calbelia.Pen.Lexicons
{
	/// <summary>
	/// KeywordDictionary
	/// </summary>
	[Serializable]
	public class KeywordDictionary : Calbelia.Collections.CaseInsensitiveStringSet
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
    public KeywordDictionary()
		{
		}

		#endregion
	}
}
