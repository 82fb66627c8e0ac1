namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Summary of the Constants class. <p />
	/// 
	/// Provides global static variables.<p />
	/// 
	/// See the constructor.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public Constants()
		{
		}

		/// <summary>
		/// Available ink stroke line widths.
		/// </summary>
		public static int[] LineWidths = {1, 2, 3, 4, 5, 6, 7, 8, 9, 10};

		/// <summary>
		/// Background reference file name.
		/// </summary>
		public static string BackgroundReferenceFileName = "BackgroundReference.xml";
	}
}
