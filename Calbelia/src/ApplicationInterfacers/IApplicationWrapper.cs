/*
 * Every wrapper exposes an ApplicationName, a uint-backed enum identifying its target application.
 */
namespace Calbelia.ApplicationInterfacers
{
	public interface IApplicationWrapper
	{
		ApplicationName ApplicationName
		{
			get;
		}
	}

	public enum ApplicationName : uint
	{
		MicrosoftWord = 0,
		MicrosoftOutlook = 1,
		LotusNotes = 2,
		MicrosoftOneNote = 3,
		PostItNotes = 4
	}
}
