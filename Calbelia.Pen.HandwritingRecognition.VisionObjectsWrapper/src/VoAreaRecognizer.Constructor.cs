using System;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public partial class VoAreaRecognizer
	{
		/// <summary>
		/// Creates a recognizer with its own handwriting context, starting the VOAPI instance first if
		/// needed. The character set resource file (may be null) is used by regular expressions.
		/// </summary>
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		public VoAreaRecognizer(String charSetResourcePath)
		{
			m_charSetResourcePath = charSetResourcePath;
			VoRecognizer.Initialize();
			CreateContext();
		}//VoAreaRecognizer
	}
}
