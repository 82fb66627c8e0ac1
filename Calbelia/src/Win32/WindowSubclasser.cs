using System;
using System.Windows.Forms;

namespace Calbelia.Win32
{
	/// <summary>
	/// Sees the messages of an existing window: derived classes override WndProc and call the
	/// base to let the window handle them. ReleaseHandle (or Dispose) detaches it.
	/// </summary>
	public class WindowSubclasser : NativeWindow, IDisposable
	{
		public WindowSubclasser(IntPtr hWnd)
		{
			AssignHandle(hWnd);
		}

		public void Dispose()
		{
			ReleaseHandle();
		}
	}
}
