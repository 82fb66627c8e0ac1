/*
 * Callback type taking one IPen, used by PenSettingsEvent's events.
 */
using Calbelia.Pen.Device;
using Calbelia.Pen;

namespace Calbelia.Pen.Settings
{
	public delegate void PenHandler(IPen pen);
}
