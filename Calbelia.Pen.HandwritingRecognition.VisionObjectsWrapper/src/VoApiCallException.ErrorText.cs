/*
 * Maps a numeric engine error code to a short readable text and returns it prefixed with the code,
 * for use as an exception message.
 */
namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public partial class VoApiCallException
	{
		/// <summary>
		/// Text of an engine error code, used as the exception message.
		/// </summary>
		public static string ToString(uint error)
		{
			string text;
			switch (error)
			{
				case 0u: text = "no error"; break;
				case 1u: text = "invalid handle"; break;
				case 2u: text = "invalid parameter"; break;
				case 3u: text = "license not valid"; break;
				case 4u: text = "resource not loaded"; break;
				case 5u: text = "invalid state"; break;
				case 6u: text = "no recognition result"; break;
				case 7u: text = "maximum number of resources reached"; break;
				case 8u: text = "buffer too small"; break;
				// Any code outside 0 to 8 lands here but still shows its number; for example, 12
				// gives "VOAPI error 12: unknown error".
				default: text = "unknown error"; break;
			}
			return string.Format("VOAPI error {0}: {1}", error, text);
		}
	}
}
