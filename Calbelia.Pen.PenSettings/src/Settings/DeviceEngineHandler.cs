/*
 * Declares a callback type that receives a single IEngine instance.
 */
using Calbelia.Pen.Device;
using Calbelia.Pen;

namespace Calbelia.Pen.Settings
{
	public delegate void DeviceEngineHandler(IEngine engine);
}
