using System;
using System.Text.RegularExpressions;

using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Win32;
using EnumWindowsCallback = Calbelia.Win32.Native.EnumWindowsCallback;

namespace Calbelia.Windows.Forms
{
	/// <summary>
	/// Finds the first top-level window of one process whose class name equals the given one and
	/// whose caption matches a regular expression.
	/// </summary>
	public class WindowFinder : Disposable
	{
		[NonSerialized]
		private static readonly Log Log = new Log();

		private const int NoProcessId = -1;

		private string m_className;
		private string m_captionRegularExpression;
		private int    m_processId;

		public WindowFinder(string className, string captionRegularExpression)
		{
			m_processId					= NoProcessId;
			m_className					= className;
			m_captionRegularExpression	= captionRegularExpression;
		}

		protected override void Dispose(bool disposing)
		{
			Log.Info(string.Format("{0}.Dispose()", GetType().FullName));
		}

		#region Properties
		/// <remarks>
		/// Set this property to specify the process owning the window to search.
		/// </remarks>
		public int ProcessId
		{
			set { m_processId = value;    }
			get { return    m_processId;  }
		}
		#endregion 

		#region Search
		/// <summary>
		/// Find the first window matching a win32 class name and a caption
        /// </summary>
		public NativeWindowHandle Search(int searchDuration)
		{
			// ProcessId must be set before searching.
			Require.AreNotEqual(NoProcessId, m_processId, "Process id is not set");

			// first, we reset the window handle
			NativeWindowHandle matchingWindow = NativeWindowHandle.NullWindow;

			int begin    = Environment.TickCount;
			int timeElapsedSinceBeginningOfSearch = 0;

			// Runs at least once, even with a duration of 0 or less. It re-enumerates with no
			// pause until a match is found or the time runs out.
			do
			{
				matchingWindow = GetFirstWindowMatching(m_processId, m_className, m_captionRegularExpression);
				timeElapsedSinceBeginningOfSearch = Environment.TickCount - begin;

			} while (matchingWindow == NativeWindowHandle.NullWindow && timeElapsedSinceBeginningOfSearch < searchDuration);

			return matchingWindow;
		}
		#endregion

		#region GetFirstWindowMatching
		/// <summary>
		/// Get first window matching regular expression in caption from the given process
        /// </summary>
		/// <remarks>
		/// Works by enumerating the existing top-level windows.
		/// </remarks>
		private static NativeWindowHandle GetFirstWindowMatching(int processId, string className, string caption)
		{
			WindowsEnumerator finder = new WindowsEnumerator(processId, className, caption);

			// Create EnumWindows callback instance
			EnumWindowsCallback callBackFunction = new EnumWindowsCallback(finder.OnEnumWindow);

			UnsafeNativeMethods.EnumWindows(callBackFunction, IntPtr.Zero);

			// Keeps the delegate reachable until EnumWindows returns, because native code holds
			// only a function pointer to it.
			GC.KeepAlive(callBackFunction);
		
			return finder.Window;
		}

		class WindowsEnumerator
		{
			private int m_processId;
			private string m_className;
			private string m_captionRegularExpression;

			private NativeWindowHandle m_window;
			public WindowsEnumerator(int processId, string className, string captionRegularExpression)
			{
				m_processId 				= processId;
				m_className					= className;
				m_captionRegularExpression	= captionRegularExpression;
				
				m_window = NativeWindowHandle.NullWindow;
			}
			public bool OnEnumWindow(IntPtr hwnd, IntPtr lParam)
			{
				// wrap the native handle
				NativeWindowHandle wh = new NativeWindowHandle(hwnd);

				// Class name must match exactly. The caption is matched without regard to case, and an
				// unanchored pattern may match anywhere in the caption.
				if (!(wh.ProcessId == m_processId               &&
					  wh.ClassName == m_className               &&
					  Regex.Match(wh.Text, 
				  	  m_captionRegularExpression, RegexOptions.IgnoreCase).Success))
				{
					// Returning true continues the enumeration, and returning false stops it at
					// the first match.
					return true;		// continue enumeration
				}

				// we found it !				
				m_window = wh;

				return false;			// stop search
			}
			public NativeWindowHandle Window
			{
				get { return m_window; }		// no setter
			}
		}
		#endregion

	}
}
