namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Summary of the Constants class.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Rules file name.
		/// </summary>
		public static string RulesFileName = "Rules.xml";
	}
}
