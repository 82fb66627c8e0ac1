namespace Calbelia.Pen.DocumentEditor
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
		/// Padding applied when attaching a control to the parent.
		/// </summary>
		public const int DockPadding = 6;
	}
}
