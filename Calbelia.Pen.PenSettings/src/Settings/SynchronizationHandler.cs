/*
 * Declares a callback type that receives a single ISynchronization instance.
 */
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Settings
{
	public delegate void SynchronizationHandler(ISynchronization synch);
}
