/*
 * Declares a serializable keyword collection that adds nothing to its string-set base class.
 */
using System;

using Calbelia.Collections;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	[Serializable]
	public class KeywordDictionary : CaseInsensitiveStringSet
	{
		public KeywordDictionary()
		{
		}
	}
}
