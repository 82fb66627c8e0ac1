using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Messages
{
	/// <summary>
	/// What the pen host tells the objects it serves. When the host program terminates, the
	/// device engine disposes its pens: each pen raises its Disposing event.
	/// </summary>
	public enum HostNotifications
	{
		Terminating = (int)EventSenderEvent.Disposing,
	}
}
