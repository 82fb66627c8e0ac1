
/*
 * Defines a callback type that takes one IBatteryStatus argument and returns nothing.
 */
namespace Calbelia.Pen.Lpls.DockingEngine 
{
	public delegate void BatteryStatusHandler (IBatteryStatus status);
}
