/*
 * Declares the native Windows and C runtime functions the extension calls through P/Invoke, all as
 * static members of one class. Parameters take raw pointers and are named only by position, so
 * callers need an unsafe context and must pass correctly sized native buffers. The A-suffixed
 * functions take ANSI strings as SByte pointers, while the W ones take UTF-16 as UInt16 pointers.
 * SuppressUnmanagedCodeSecurity skips the runtime's permission stack walk on each call.
 */
using System;
using System.Runtime.InteropServices;

internal class Module
{
	/// <summary>
	/// Copies the null-terminated wide string at p1 into p0 and returns p0; p0 must hold the whole
	/// string with its terminator.
	/// </summary>
	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static ushort* wcscpy(ushort * p0, ushort * p1);

	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static void __CxxUnregisterExceptionObject(void * p0, Int32 p1);

	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 __CxxRegisterExceptionObject(void * p0, void * p1);

	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 __CxxQueryExceptionSize();

	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 __CxxDetectRethrow(void * p0);

	[DllImport("msvcrt")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 __CxxExceptionFilter(void * p0, void * p1, Int32 p2, void * p3);

	/// <summary>
	/// Stores the shell's IMalloc pointer in *p0 and returns an HRESULT.
	/// </summary>
	[DllImport("shell32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 SHGetMalloc(IMalloc** p0);

	/// <summary>
	/// p0 is a process handle and p1 the exit code; returns nonzero on success.
	/// </summary>
	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 TerminateProcess(void * p0, UInt32 p1);

	/// <summary>
	/// Arguments are access mask, handle inheritance flag and process id; returns a null handle on
	/// failure.
	/// </summary>
	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static void * OpenProcess(UInt32 p0, Int32 p1, UInt32 p2);

	/// <summary>
	/// Atomically stores p1 in *p0 and returns the previous value.
	/// </summary>
	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 InterlockedExchange(Int32 *p0, Int32 p1);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	extern internal static UInt32 GetACP();

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 GetLocaleInfoA(UInt32 p0, UInt32 p1, SByte* p2, Int32 p3);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	extern internal static UInt32 GetThreadLocale();

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 GetVersionExA(_OSVERSIONINFOA*p0);

	/// <summary>
	/// Converts UTF-16 to a code page; a source length of -1 means null-terminated, and a
	/// destination size of 0 returns the needed byte count.
	/// </summary>
	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 WideCharToMultiByte(UInt32 p0, UInt32 p1, UInt16* p2, Int32 p3, SByte* p4, Int32 p5, SByte* p6, Int32 *p7);

	[DllImport("user32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 InsertMenuItemA(void * p0, UInt32 p1, Int32 p2, tagMENUITEMINFOA *p3);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 lstrlenW(UInt16* p0);

	[DllImport("user32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 SetMenuItemInfoA(void * p0, UInt32 p1, Int32 p2, tagMENUITEMINFOA *p3);

	[DllImport("user32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 GetMenuItemInfoA(void * p0, UInt32 p1, Int32 p2, tagMENUITEMINFOA *p3);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 CreateProcessA(SByte* p0, SByte* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, Int32 p4, UInt32 p5, void * p6, SByte* p7, _STARTUPINFOA* p8, _PROCESS_INFORMATION *p9);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 CloseHandle(void * p0);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static Int32 GetExitCodeProcess(void * p0, UInt32 *p1);

	[DllImport("kernel32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static UInt32 WaitForSingleObject(void * p0, UInt32 p1);

	/// <summary>
	/// Index 0xFFFFFFFF returns the number of dropped files; a null buffer returns the length
	/// needed for the name at index p1, without the terminator.
	/// </summary>
	[DllImport("shell32")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	unsafe extern internal static UInt32 DragQueryFileA(void * p0, UInt32 p1, SByte* p2, UInt32 p3);
}
