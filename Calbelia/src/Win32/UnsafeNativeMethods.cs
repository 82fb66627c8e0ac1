/*
 * Declares the Win32 functions this library calls from managed code, taken from user32, kernel32,
 * ole32, shell32, shfolder and wtsapi32. Each member except one is a bare extern signature whose
 * marshalling comes from its parameter types. The one managed method, a SetWindowLong overload
 * that takes a window-procedure delegate, picks the 32-bit or 64-bit export at run time. The class
 * holds no state, so calls can be made in any order.
 */
#region Imports

using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using Calbelia.Win32.Constants;
using Calbelia.Win32;

#pragma warning disable 1591

#endregion

namespace Calbelia.Win32 {
	/// <summary>
    /// Platform invoke declarations of Win32 API functions.
	/// </summary>
    public class UnsafeNativeMethods {
        
#region Functions

  	/// <summary>
  	/// cbSize is the byte size of one Native.Input element, not of the whole array. The return
  	/// value is how many events were actually inserted into the input stream.
  	/// </summary>
  	[DllImport("User32.dll", EntryPoint="SendInput")]
	public static extern int SendInput( int nInputs, Native.Input[] pInputs, int cbSize ) ;


    /// <summary>
    /// Input-state sharing stays in place until the same pair of thread ids is passed again with
    /// attach set to false.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool attach);

[DllImport("user32.dll")]
public static extern bool AllowSetForegroundWindow ( int processId );

/// <summary>
/// SetLastError is set so Marshal.GetLastWin32Error is meaningful after a failure; recipients is
/// both read and written, so the caller sees which recipients were targeted.
/// </summary>
[DllImport("user32.dll", SetLastError=true)]
public static extern int BroadcastSystemMessage ( int flags , ref int recipients , int msg , IntPtr wparam , IntPtr lparam );
[DllImport("user32.dll" )]
public static extern IntPtr CallNextHookEx ( HandleRef hhook , int code , IntPtr wparam , IntPtr lparam );

/// <summary>
/// Forwards a message to an earlier window procedure, such as the value returned when a procedure
/// was replaced through SetWindowLong.
/// </summary>
[DllImport("user32.dll" )]
public static extern IntPtr CallWindowProc ( HandleRef wndProc , HandleRef hWnd , int msg , IntPtr wParam , IntPtr lParam );

/// <summary>
/// With PreserveSig false, a failing HRESULT is thrown as a .NET exception instead of being
/// returned, so clsid is only usable when no exception occurs.
/// </summary>
[DllImport("ole32.dll" , PreserveSig = false )]
internal static extern void CLSIDFromProgID ( [MarshalAs(UnmanagedType.LPWStr)] string progId , out Guid clsid );

[DllImport("ole32.dll" , PreserveSig = false )]
internal static extern void CLSIDFromProgIDEx ( [MarshalAs(UnmanagedType.LPWStr)] string progId , out Guid clsid );

[DllImport("user32.dll", SetLastError=true )]
public static extern IntPtr CreateWindowEx ( int exStyle , string lpszClassName , string lpszWindowName , int style , int x , int y , int width , int height , HandleRef hWndParent , HandleRef hMenu , HandleRef hInst , object pvParam );

[DllImport("user32.dll" )]
public static extern IntPtr DefWindowProc ( HandleRef hWnd , int msg , IntPtr wParam , IntPtr lParam );

[DllImport("user32.dll" )]
public static extern bool DestroyWindow ( HandleRef hWnd );

[DllImport("user32.dll", EntryPoint="DispatchMessage" )]
public static extern int DispatchMessage ( ref Native.MSG msg );
[DllImport("user32.dll" )]
public static extern bool EndDialog ( HandleRef hWnd , IntPtr result );

/// <summary>
/// Enumeration runs inside this call, so the callback delegate only has to stay alive until the
/// call returns.
/// </summary>
[DllImport("user32.dll" )]
public static extern bool EnumChildWindows ( HandleRef hwndParent , Native.EnumWindowsCallback lpEnumFunc , HandleRef lParam );

[DllImport("user32.dll" )]
public static extern bool EnumThreadWindows ( int dwThreadId , Native.EnumWindowsCallback lpfn , HandleRef lParam );

[DllImport("user32.dll", SetLastError=true )]
public static extern bool EnumWindows ( Native.EnumWindowsCallback callback , IntPtr extraData );

[DllImport("user32.dll" )]
public static extern IntPtr GetAncestor ( HandleRef hWnd , int flags );

[DllImport("user32.dll" )]
public static extern IntPtr GetActiveWindow (  );

[DllImport("user32.dll" )]
public static extern bool GetClassInfo ( HandleRef hInst , string lpszClass , Native.WNDCLASS_I wc );

/// <summary>
/// Returns the number of characters copied, or 0 on failure; the StringBuilder capacity should be
/// at least nMaxCount.
/// </summary>
[DllImport("user32.dll" )]
public static extern int GetClassName ( HandleRef hwnd , StringBuilder lpClassName , int nMaxCount );

/// <summary>
/// Binds the same SHGetFolderPath export from shfolder.dll under another managed name, so callers
/// can choose between this DLL and the shell32 binding below.
/// </summary>
[DllImport("shfolder.dll" , EntryPoint="SHGetFolderPath" )]
internal static extern int SHGetFolderPath9x ( IntPtr hwndOwner , int nFolder , IntPtr hToken , int dwFlags , StringBuilder lpszPath );

[DllImport("shell32.dll" )]
internal static extern int SHGetFolderPath ( IntPtr hwndOwner , int nFolder , IntPtr hToken , int dwFlags , StringBuilder lpszPath );

[DllImport("kernel32.dll" )]
public static extern IntPtr GetCurrentProcess (  );

[DllImport("kernel32.dll" )]
public static extern int GetCurrentThreadId (  );

[DllImport("user32.dll" )]
public static extern IntPtr GetDesktopWindow (  );

/// <summary>
/// freeBytesAvailable honours per-user disk quotas, so it can be smaller than
/// totalNumberOfFreeBytes.
/// </summary>
[DllImport("kernel32.dll")]
public static extern bool GetDiskFreeSpaceEx(string directoryName,
            out long freeBytesAvailable, out long totalNumberOfBytes,
            out long totalNumberOfFreeBytes);

[DllImport("user32.dll" )]
public static extern IntPtr GetDlgItem ( HandleRef hWnd , int nIDDlgItem );

[DllImport("user32.dll" )]
public static extern IntPtr GetFocus (  );

[DllImport("user32.dll" )]
public static extern IntPtr GetForegroundWindow (  );

 [DllImport("user32.dll")]
 public static extern bool GetGUIThreadInfo(int idThread, Native.GUITHREADINFO gui);

/// <summary>
/// Returns false once WM_QUIT is retrieved, which ends a typical
/// GetMessage/TranslateMessage/DispatchMessage loop.
/// </summary>
[DllImport("user32.dll" , EntryPoint="GetMessage" )]
public static extern bool GetMessage ( ref Native.MSG msg , HandleRef hWnd , int uMsgFilterMin , int uMsgFilterMax );

[DllImport("kernel32.dll" )]
public static extern IntPtr GetModuleHandle ( string modName );

[DllImport("user32.dll" )]
public static extern IntPtr GetParent ( HandleRef hWnd );

[DllImport("kernel32.dll" )]
public static extern IntPtr GetProcAddress ( HandleRef hModule , string lpProcName );

[DllImport("kernel32.dll" )]
public static extern int GetProcessWorkingSetSize ( HandleRef process , out int lpMimimumWorkingSetSize , out int lpMaximumWorkingSetSize );

[DllImport("user32.dll" )]
public static extern IntPtr GetWindow ( HandleRef hWnd , int uCmd );

[DllImport("user32.dll" , EntryPoint="GetWindowLong" )]
public static extern IntPtr GetWindowLong ( HandleRef hWnd , int nIndex );

[DllImport("user32.dll" )]
public static extern int GetWindowText ( HandleRef hWnd , StringBuilder lpString , int nMaxCount );

/// <summary>
/// Returns the creating thread id and writes the process id to the out parameter; that thread id is
/// the kind accepted by AttachThreadInput, EnumThreadWindows and PostThreadMessage.
/// </summary>
[DllImport("user32.dll" )]
public static extern int GetWindowThreadProcessId ( HandleRef hWnd , out int lpdwProcessId );

[DllImport("user32.dll" )]
public static extern bool IsWindow ( HandleRef hWnd );

[DllImport("user32.dll" )]
public static extern bool IsWindowEnabled ( HandleRef hWnd );

[DllImport("user32.dll" )]
public static extern bool IsWindowVisible ( HandleRef hWnd );

[DllImport("user32.dll")]
public static extern bool LockSetForegroundWindow ( int lockCode );

[DllImport("Kernel32.dll", SetLastError=true)]
public static extern bool MoveFileEx (string source, string destination, uint flags);

/// <summary>
/// This overload takes the handle array as an int, which lets a caller pass 0 with nCount 0 and
/// wait only for input matched by dwWakeMask.
/// </summary>
[DllImport("user32.dll")]
public static extern int MsgWaitForMultipleObjects ( int nCount , int pHandles , bool fWaitAll , int dwMilliseconds , int dwWakeMask );

[DllImport("user32.dll")]
public static extern int MsgWaitForMultipleObjects ( int nCount , IntPtr[] pHandles , bool fWaitAll , int dwMilliseconds , int dwWakeMask );

/// <summary>
/// remove decides whether the message is taken off the queue; false means no matching message was
/// waiting, and the call does not block.
/// </summary>
[DllImport("user32.dll" , EntryPoint="PeekMessage" )]
public static extern bool PeekMessage ( ref Native.MSG msg , HandleRef hwnd , int msgMin , int msgMax , int remove );

/// <summary>
/// Queues the message and returns at once, unlike SendMessage, which waits until the target window
/// procedure has handled it.
/// </summary>
[DllImport("user32.dll" , EntryPoint="PostMessage" , SetLastError=true )]
public static extern bool PostMessage ( HandleRef hwnd , int msg , IntPtr wparam , IntPtr lparam );

[DllImport("user32.dll" )]
public static extern void PostQuitMessage ( int nExitCode );

[DllImport("user32.dll" , SetLastError=true )]
public static extern bool PostThreadMessage ( int threadId , int msg , IntPtr wparam , IntPtr lparam );

/// <summary>
/// The return value is the class atom, with 0 meaning failure and the error available through
/// SetLastError.
/// </summary>
[DllImport("user32.dll" , SetLastError=true )]
public static extern short RegisterClass ( Native.WNDCLASS wc );

[DllImport("user32.dll" , EntryPoint="SendMessage" )]
public static extern IntPtr SendMessage ( HandleRef hWnd , int msg , IntPtr wParam , IntPtr lParam );

[DllImport("user32.dll" )]
public static extern IntPtr SetActiveWindow ( HandleRef hWnd );

/// <summary>
/// A non-zero add registers the handler and zero removes it; native code calls the delegate later,
/// so it must stay referenced for as long as it is registered.
/// </summary>
[DllImport("kernel32.dll", ExactSpelling=true)]
public static extern bool SetConsoleCtrlHandler(Native.ConHndlr handler, int add);

[DllImport("user32.dll" )]
public static extern IntPtr SetFocus ( HandleRef hWnd );

[DllImport("user32.dll" )]
public static extern bool SetForegroundWindow ( HandleRef hWnd );

[DllImport("kernel32.dll" )]
public static extern bool SetProcessWorkingSetSize ( HandleRef process , int min , int max );

[DllImport("user32.dll", EntryPoint="SetWindowLong" )]
public static extern IntPtr SetWindowLong ( HandleRef hWnd , int nIndex , HandleRef dwNewLong );

/// <summary>
/// IntPtr.Size of 8 means a 64-bit process, where only SetWindowLongPtr can hold a full pointer;
/// with a size of 4, the SetWindowLong export is used. The delegate must stay referenced while it
/// is installed as the window procedure.
/// </summary>
public static IntPtr SetWindowLong ( HandleRef hWnd , int nIndex , Native.WndProc wndProc ) {
	return IntPtr.Size == 8 ? SetWindowLongPtrProc ( hWnd , nIndex , wndProc ) : SetWindowLongProc ( hWnd , nIndex , wndProc );
}

[DllImport("user32.dll", EntryPoint="SetWindowLong")]
private static extern IntPtr SetWindowLongProc ( HandleRef hWnd , int nIndex , Native.WndProc wndProc );

[DllImport("user32.dll", EntryPoint="SetWindowLongPtr")]
private static extern IntPtr SetWindowLongPtrProc ( HandleRef hWnd , int nIndex , Native.WndProc wndProc );

/// <summary>
/// A zero return means the hook was not installed; a non-zero handle is what CallNextHookEx and
/// UnhookWindowsHookEx take, and the hook delegate must stay referenced until it is unhooked.
/// </summary>
[DllImport("user32.dll")]
public static extern IntPtr SetWindowsHookEx(Calbelia.Win32.Constants.WindowsHookType hookid, Native.HookProc pfnhook, HandleRef hinst, int threadid);

[DllImport("user32.dll" )]
public static extern bool SetWindowText ( HandleRef hWnd , string text );

/// <summary>
/// The ref overload is for actions that write a result into the int, such as queries; the by-value
/// overload below passes the value in for setters.
/// </summary>
[DllImport("user32.dll" , SetLastError=true)]
public static extern bool SystemParametersInfo ( Calbelia.Win32.Constants.SystemParameter nAction , int nParam , ref int val , int fWinIni );

[DllImport("user32.dll" , SetLastError=true)]
public static extern bool SystemParametersInfo ( Calbelia.Win32.Constants.SystemParameter nAction , int nParam , int val , int fWinIni  );

[DllImport("user32.dll" )]
public static extern bool TranslateMessage ( ref Native.MSG msg );

[DllImport("user32.dll" )]
public static extern bool UnhookWindowsHookEx ( HandleRef hhook );

[DllImport("user32.dll" )]
public static extern short UnregisterClass ( string lpClassName , HandleRef hInstance );

/// <summary>
/// Passing -1 as dwMilliseconds waits with no timeout.
/// </summary>
[DllImport("kernel32.dll")]
public static extern int WaitForSingleObject ( HandleRef hwnd , int dwMilliseconds );

/// <summary>
/// Once registered, the window receives session-change messages until
/// WTSUnRegisterSessionNotification is called with the same handle.
/// </summary>
[DllImport("wtsapi32.dll")]
public static extern bool WTSRegisterSessionNotification ( HandleRef hWnd , int dwFlags );

[DllImport("wtsapi32.dll")]
public static extern bool WTSUnRegisterSessionNotification ( HandleRef hWnd );

#endregion
    }
}
