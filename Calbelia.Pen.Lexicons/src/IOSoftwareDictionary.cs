using System;

namespace Calbelia.Pen.Lexicons
{
	/// <summary>
	/// IOSoftwareDictionary
	/// </summary>
	[Serializable]
	public class IOSoftwareDictionary : Calbelia.Collections.StringSet
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
    public IOSoftwareDictionary()
		{
		}
		#endregion
	}
}
