/*
 * Values 1 and 2; no member is 0, so the default matches none.
 */
namespace Calbelia.IO.Hidpp
{
	public enum FwVersionPart : int
	{
		VersionAndRelease = 0x01,
		BuildNumber       = 0x02
	}
}
