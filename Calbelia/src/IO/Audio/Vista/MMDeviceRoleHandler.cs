/*
 * Delegate signature that pairs an MMDevice with a Role value.
 */
namespace Calbelia.IO.Audio.Vista
{
	public delegate void MMDeviceRoleHandler(MMDevice device, Role role);
}
