/*
 * Platform-invoke declarations for user32 window, message, clipboard, keyboard, cursor and
 * system-colour functions, with the constants passed to them. GetWindowRect rewrites the native
 * edge coordinates into a true Rectangle, and CaptureWindow renders a control by sending it
 * WM_PRINT with PRF flags.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.OS
{
    public class User32
    {
        #region Message Definitions

        /// <summary>
        /// Single-bit flags for the lParam of WM_PRINT, combined with bitwise or; CaptureWindow
        /// uses PRF_CLIENT | PRF_ERASEBKGND.
        /// </summary>
        public const long PRF_CHECKVISIBLE = 0x00000001L;
        public const long PRF_NONCLIENT = 0x00000002L;
        public const long PRF_CLIENT = 0x00000004L;
        public const long PRF_ERASEBKGND = 0x00000008L;
        public const long PRF_CHILDREN = 0x00000010L;
        public const long PRF_OWNED = 0x00000020L;

        #endregion

        #region Simulate Key Definitions

        /// <summary>
        /// Virtual-key codes for keybd_event's bVk; each letter key's code is its uppercase ASCII
        /// character, so VK_D is 0x44.
        /// </summary>
        public const int VK_CONTROL = 0x11;
        public const int VK_D = 0x44;
        public const int VK_F = 0x46;
        public const int VK_G = 0x47;
        public const int VK_V = 0x56;
        public const int VK_N = 0x4E;
        public const int VK_I = 0x49;
        public const int VK_MENU = 0x12;

        /// <summary>
        /// Passed as dwFlag to keybd_event to release a key, while zero presses it, so one
        /// keystroke takes two calls.
        /// </summary>
        public const int KEYEVENTF_KEYUP = 0x0002;

        #endregion

        #region Window Definitions
        /// <summary>
        /// Sequential layout keeps the fields in declared order for marshalling. Set length to
        /// Marshal.SizeOf(typeof(WindowPlacement)) before passing it in. rcNormalPosition holds the
        /// window's edges (left, top, right, bottom), as the native RECT does.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WindowPlacement
        {
            public uint length;
            public uint flags;
            public uint showCmd;
            public Point ptMinPosition;
            public Point ptMaxPosition;
            public Calbelia.Win32.Native.RECT rcNormalPosition;
        }
        #endregion

        #region User32

        #region Window Functions

        #region GetWindowLong
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern Int32 GetWindowLong(IntPtr hWnd, int nIndex);
        #endregion

        #region PostMessage
        /// <summary>
        /// Queues the message and returns at once, whereas SendMessage below waits until the target
        /// window has processed it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region SendMessage
        /// <summary>
        /// The native result is the message-specific value the window returns, read here as a bool
        /// that is true when nonzero.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region FindWindow
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        #endregion

        #region SetFocus
        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        public static extern IntPtr SetFocus(IntPtr hWnd);
        #endregion

        #region SetActiveWindow
        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);
        #endregion

        #region SetForegroundWindow
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion

        #region GetForegroundWindow
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        public static extern IntPtr GetForegroundWindow();
        #endregion

        #region ShowWindow
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        #region SetWindowPlacement
        [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
        public static extern bool SetWindowPlacement(IntPtr hWnd, ref WindowPlacement lpwndpl);
        #endregion

        #endregion


        #region Clipboard

        #region OpenClipboard
        /// <summary>
        /// Opens the clipboard with no owner window and maps the bool result to 1 or 0, matching
        /// CloseClipboard and EmptyClipboard. Each successful open needs a CloseClipboard, since
        /// other windows cannot open the clipboard until then.
        /// </summary>
        public static int OpenClipboard()
        {
            return OpenClipboard(IntPtr.Zero) ? 1 : 0;
        }
        #endregion

        #region CloseClipboard
        [DllImport("User32.dll", EntryPoint = "CloseClipboard")]
        public static extern int CloseClipboard();
        #endregion

        #region EmptyClipboard
        [DllImport("User32.dll", EntryPoint = "EmptyClipboard")]
        public static extern int EmptyClipboard();
        #endregion

        #region SetClipboardData
        /// <summary>
        /// After a successful call the system owns the handle, so the caller must not free it. The
        /// format is a standard clipboard format number or one returned by RegisterClipboardFormat.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetClipboardData")]
        public static extern IntPtr SetClipboardData(int format, IntPtr handle);
        #endregion

        #region RegisterClipboardFormat
        /// <summary>
        /// Registering the same name again, in any process, returns the same format number; zero
        /// means failure.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "RegisterClipboardFormat")]
        public static extern int RegisterClipboardFormat(string format);
        #endregion

        #region OpenClipboard
        [DllImport("user32.dll", EntryPoint = "OpenClipboard")]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
        #endregion

        #endregion

        #region KeyBoard

        #region keybd_event
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern int keybd_event(int bVk, int bScan, int dwFlag, int dwExtraInfo);
        #endregion

        #endregion

        #region Cursor

        #region SetCapture
        [DllImport("user32.dll", EntryPoint = "SetCapture")]
        public static extern IntPtr SetCapture(IntPtr hWnd);
        #endregion

        #region ReleaseCapture
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        #endregion

        #region GetCursorPos
        /// <summary>
        /// Fills lpPoint with the cursor position in screen coordinates; Point's two int fields
        /// match the native POINT layout.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        public static extern bool GetCursorPos(out Point lpPoint);
        #endregion

        #endregion
        #region WindowFromPoint
        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        public static extern IntPtr WindowFromPoint(Point Point);
        #endregion

        #region WindowRect

        #region GetWindowRect
        /// <summary>
        /// Rectangle is laid out as four ints, so the native RECT's left, top, right and bottom
        /// land in X, Y, Width and Height.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRectNative(IntPtr hWnd, ref Rectangle Rect);

        public static bool GetWindowRect(IntPtr hWnd, ref Rectangle Rect)
        {
            bool bRet = GetWindowRectNative(hWnd, ref Rect);
            // Example: a window with left 10, top 20, right 110 and bottom 70 comes back as X 10,
            // Y 20, Width 110, Height 70. FromLTRB treats the last two as edges and yields width
            // 100 and height 50.
            if (bRet)
                Rect = Rectangle.FromLTRB(Rect.X, Rect.Y, Rect.Width, Rect.Height);
            return bRet;
        }
        #endregion

        #region GetDesktopWindow
        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern IntPtr GetDesktopWindow();
        #endregion

        #endregion

        #region Misc
        [DllImport("user32.dll", EntryPoint = "GetSysColor")]
        public static extern int GetSysColor(int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetSysColors")]
        public static extern bool SetSysColors(int cElements,
            int[] lpaElements,
            int[] lpaRgbValues);
        #endregion

        #endregion

        #region Window Capture

        #region CaptureWindow(Control, Bitmap)
        /// <summary>
        /// Renders control into bitmap through a temporary Graphics disposed here. Returns false
        /// when either argument is null or when the message returns zero.
        /// </summary>
        public static bool CaptureWindow(Control control, Bitmap bitmap)
        {
            bool bRet = false;
            if (bitmap == null || control == null)
                return bRet;

            Graphics dc = Graphics.FromImage(bitmap);

            bRet = CaptureWindow(control, dc);

            dc.Dispose();

            return bRet;
        }
        #endregion

        #region CaptureWindow(Control, Graphics)
        public static bool CaptureWindow(Control control, Graphics dc)
        {
            bool bRet = false;
            if (dc == null || control == null)
                return bRet;

            // PRF_CLIENT | PRF_ERASEBKGND is 0x4 | 0x8 = 0xC: draw the client area after erasing
            // its background, leaving out the non-client frame and child windows.
            Int32 lng = (Int32)(PRF_CLIENT | PRF_ERASEBKGND);
            IntPtr lParam = new IntPtr(lng);

            // While the device context is borrowed the Graphics must not be used; the control
            // paints into that context, and ReleaseHdc then hands it back.
            IntPtr hdc = dc.GetHdc();
            // WM_PRINT
            bRet = SendMessage(control.Handle, 0x0317, hdc, lParam);
            dc.ReleaseHdc(hdc);

            return bRet;
        }
        #endregion

        #endregion
    }
}
