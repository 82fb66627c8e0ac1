namespace Calbelia.Win32.Constants
{
	/// <summary>
	/// Window message numbers (WM_*), as read from Message.Msg or passed to NativeWindowHandle.
	/// </summary>
	public enum WindowMessage
	{
		DESTROY = 0x0002,
		WM_CANCELMODE = 0x001F,
		WM_CHAR = 0x0102,
		InitializeDialog = 0x0110,
		ExitMenuLoop = 0x0212,
		POWERBROADCAST = 0x0218,
		WT_SESSION_CHANGE = 0x02B1,
		WM_PASTE = 0x0302,
		/// <summary>Last message of the WM_USER range (0x0400 to 0x7FFF) used for local messages.</summary>
		Max = 0x7FFF,
	}

	/// <summary>
	/// Values carried in the WParam of some window messages.
	/// </summary>
	public class WindowMessageWParam
	{
		/// <summary>WParam of WM_POWERBROADCAST.</summary>
		public enum PowerBroadcastStatus
		{
			PBT_APMQUERYSUSPEND = 0x0000,
			PBT_APMQUERYSUSPENDFAILED = 0x0002,
			PBT_APMSUSPEND = 0x0004,
		}
	}

	/// <summary>
	/// Window style bits (WS_*).
	/// </summary>
	[System.Flags]
	public enum WindowStyle
	{
		Maximize = 0x01000000,
		Disabled = 0x08000000,
		StyleVisible = 0x10000000,
		Minimize = 0x20000000,
		Child = 0x40000000,
	}

	/// <summary>
	/// Show commands (SW_*).
	/// </summary>
	public enum ShowWindow
	{
		Hide = 0,
		Normal = 1,
		Maximize = 3,
		ShowNoActivate = 4,
		Show = 5,
		Minimize = 6,
		Restore = 9,
	}

	/// <summary>BroadcastSystemMessage flags (BSF_*).</summary>
	[System.Flags]
	public enum BroadcastFlag
	{
		PostMessage = 0x00000010,
	}

	/// <summary>BroadcastSystemMessage recipients (BSM_*).</summary>
	[System.Flags]
	public enum BroadcastRecipient
	{
		Applications = 0x00000008,
	}

	/// <summary>Console control signals given to a console control handler.</summary>
	public enum ConsoleCtrlEvent
	{
		CtrlC = 0,
		CtrlBreak = 1,
		Close = 2,
		Logoff = 5,
		Shutdown = 6,
	}

	/// <summary>SetWindowsHookEx hook types (WH_*).</summary>
	public enum WindowsHookType
	{
		CBT = 5,
	}

	/// <summary>SystemParametersInfo actions (SPI_*).</summary>
	public enum SystemParameter
	{
		GetWorkArea = 0x0030,
	}
}
