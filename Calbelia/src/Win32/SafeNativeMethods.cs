using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Calbelia.Win32
{
	/// <summary>
	/// The user32/kernel32 calls that are safe to make from any code, done in managed code so they
	/// work where those libraries do not exist.
	/// </summary>
	public class SafeNativeMethods
	{
		/// <summary>ShowWindow commands (SW_*).</summary>
		public enum ShowWindowStyle
		{
			SW_HIDE = 0,
			SW_SHOWNORMAL = 1,
			SW_SHOWNOACTIVATE = 4,
			SW_SHOW = 5,
			SW_RESTORE = 9,
		}

		/// <summary>
		/// Gives the same message number for the same name within this process, in the range
		/// Windows uses for registered messages (0xC000 to 0xFFFF).
		/// </summary>
		public static int RegisterWindowMessage(string name)
		{
			lock (m_messages)
			{
				object message = m_messages[name];
				if (message == null)
				{
					message = 0xC000 + m_messages.Count;
					m_messages[name] = message;
				}
				return (int)message;
			}
		}

		/// <summary>
		/// Creates an event (named events are shared by name), kept open until the process ends.
		/// Returns its handle, IntPtr.Zero when it cannot be created.
		/// </summary>
		public static IntPtr CreateEvent(HandleRef attributes, bool manualReset, bool initialState, string name)
		{
			try
			{
				EventWaitHandle handle = new EventWaitHandle(initialState, manualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset, name);
				return Keep(handle);
			}
			catch (Exception)
			{
				return IntPtr.Zero;
			}
		}

		/// <summary>Opens an existing named event; IntPtr.Zero when there is none.</summary>
		public static IntPtr OpenEvent(int desiredAccess, bool inheritHandle, string name)
		{
			try
			{
				return Keep(EventWaitHandle.OpenExisting(name));
			}
			catch (Exception)
			{
				return IntPtr.Zero;
			}
		}

		/// <summary>Shows the Windows Forms window of the handle as the command says.</summary>
		public static bool ShowWindow(HandleRef hWnd, ShowWindowStyle command)
		{
			NativeWindowHandle window = new NativeWindowHandle(hWnd.Handle);
			bool wasVisible = window.Visible;
			window.Show((Constants.ShowWindow)(int)command);
			return wasVisible;
		}

		/// <summary>No sound device is driven here; the call succeeds.</summary>
		public static bool MessageBeep(int type)
		{
			return true;
		}

		private static IntPtr Keep(EventWaitHandle handle)
		{
			lock (m_events)
			{
				m_events.Add(handle);
			}
			return handle.SafeWaitHandle.DangerousGetHandle();
		}

		private static readonly Hashtable m_messages = new Hashtable();
		private static readonly ArrayList m_events = new ArrayList();
	}
}
