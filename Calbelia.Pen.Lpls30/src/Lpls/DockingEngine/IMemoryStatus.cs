
/*
 * Defines a callback type that takes one IMemoryStatus argument and returns nothing.
 */
namespace Calbelia.Pen.Lpls.DockingEngine 
{
	public delegate void MemoryStatusHandler (IMemoryStatus status);
}
