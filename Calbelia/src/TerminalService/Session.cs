using System;
using System.Diagnostics;

namespace Calbelia.TerminalService
{
	/// <summary>
	/// Terminal Services sessions.
	/// </summary>
	public class Session
	{
		/// <summary>
		/// The session of the current process, 0 where the system has no sessions to tell.
		/// </summary>
		public static int GetActiveSessionId()
		{
			try
			{
				return Process.GetCurrentProcess().SessionId;
			}
			catch (Exception)
			{
				return 0;
			}
		}
	}
}
