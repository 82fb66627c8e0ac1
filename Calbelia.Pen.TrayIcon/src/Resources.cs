namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The suite's resources (Calbelia.Pen.Resources), which MainApp extends with this assembly's
	/// tables; it keeps the name from meeting Calbelia.Pen.Device.Resources.
	/// </summary>
	public class Resources : Calbelia.Pen.Resources
	{
	}
}
