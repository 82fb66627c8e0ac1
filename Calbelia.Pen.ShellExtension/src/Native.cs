/*
 * Sequential-layout structs copy the native layout, so unsafe code can fill them on the stack and
 * pass their addresses to native calls. Initialize builds a tagFORMATETC, gets a tagSTGMEDIUM back
 * through IDataObject's method table and keeps its hGlobal, while the menu code sizes each
 * tagMENUITEMINFOA with sizeof. Pointer fields are typed as pointers, so each struct's size
 * follows the process bitness. The two enums give the success codes and the task states as
 * numbers.
 */
using System;
using System.Runtime.InteropServices;

// The Win32, OLE and shell structures (their MIDL names) that the extension's COM interfaces and the
// Module imports take, in their native layout. Only the fields the extension reads or writes are used.

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _GUID
{
	public uint Data1;
	public ushort Data2;
	public ushort Data3;
	/// <summary>
	/// The fixed buffer keeps the eight bytes inline, so the struct is 4 + 2 + 2 + 8 = 16 bytes,
	/// like a native GUID.
	/// </summary>
	public fixed byte Data4[8];
}

[StructLayout(LayoutKind.Sequential)]
public struct _FILETIME
{
	/// <summary>
	/// The two halves of one 64-bit count: (high &lt;&lt; 32) | low.
	/// </summary>
	public uint dwLowDateTime;
	public uint dwHighDateTime;
}

[StructLayout(LayoutKind.Sequential)]
public struct tagSIZE
{
	public int cx;
	public int cy;
}

/// <summary>VARIANT: the type, three reserved words and the value (two pointer-sized words).</summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagVARIANT
{
	public ushort vt;
	public ushort wReserved1;
	public ushort wReserved2;
	public ushort wReserved3;
	/// <summary>
	/// 8 + 2 × 4 = 16 bytes in a 32-bit process and 8 + 2 × 8 = 24 in a 64-bit one, as in the
	/// native union.
	/// </summary>
	public IntPtr data1;
	public IntPtr data2;
}

[StructLayout(LayoutKind.Sequential)]
public struct _SHITEMID
{
	public ushort cb;
	/// <summary>
	/// Only the first byte is declared; cb counts the whole item, cb included, so the id runs past
	/// the struct, and an item with cb 0 ends the list.
	/// </summary>
	public byte abID;
}

[StructLayout(LayoutKind.Sequential)]
public struct _ITEMIDLIST
{
	public _SHITEMID mkid;
}

/// <summary>A COM interface pointer: its first field is the table of its methods.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct IDataObject
{
	/// <summary>
	/// Slot 3 is IDataObject::GetData, which Initialize calls through a delegate.
	/// </summary>
	public void** lpVtbl;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct IMalloc
{
	public void** lpVtbl;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct tagFORMATETC
{
	public ushort cfFormat;
	/// <summary>
	/// Initialize sets this to null (device-independent data) and lindex to -1 (all of the data).
	/// </summary>
	public void* ptd;
	public uint dwAspect;
	public int lindex;
	public uint tymed;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct tagSTGMEDIUM
{
	public uint tymed;
	/// <summary>
	/// With CF_HDROP and TYMED_HGLOBAL this is the drop handle that Initialize keeps in m_hDrop.
	/// </summary>
	public void* hGlobal;
	public void* pUnkForRelease;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _CMINVOKECOMMANDINFO
{
	public uint cbSize;
	public uint fMask;
	public void* hwnd;
	/// <summary>
	/// Either a verb string or, when its high word is zero, the command's offset from idCmdFirst.
	/// </summary>
	public sbyte* lpVerb;
	public sbyte* lpParameters;
	public sbyte* lpDirectory;
	public int nShow;
	public uint dwHotKey;
	public void* hIcon;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SHCOLUMNINIT
{
	public uint dwFlags;
	public uint dwReserved;
	/// <summary>
	/// Each char is two bytes, so this holds a wide path of up to 260 characters.
	/// </summary>
	public fixed char wszFolder[260];
}

/// <summary>SHCOLUMNID: the format id (the provider's GUID) and the column number.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct __MIDL___MIDL_itf_shobjidl_0201_0002
{
	public _GUID fmtid;
	public uint pid;
}

/// <summary>Packed on one byte, as in shlobj.h.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct SHCOLUMNINFO
{
	/// <summary>
	/// With Pack = 1, scid takes bytes 0–19 and vt sits at 20, so fmt starts at 22 with no padding
	/// before it.
	/// </summary>
	public __MIDL___MIDL_itf_shobjidl_0201_0002 scid;
	public ushort vt;
	public uint fmt;
	public uint cChars;
	public uint csFlags;
	public fixed char wszTitle[80];
	public fixed char wszDescription[128];
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct SHCOLUMNDATA
{
	public uint dwFlags;
	public uint dwFileAttributes;
	public uint dwReserved;
	public char* pwszExt;
	public fixed char wszFile[260];
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct tagMENUITEMINFOA
{
	public uint cbSize;
	public uint fMask;
	public uint fType;
	public uint fState;
	public uint wID;
	/// <summary>
	/// Read only when fMask contains MIIM_SUBMENU, which InsertMenuItem adds only for a non-null
	/// submenu.
	/// </summary>
	public void* hSubMenu;
	public void* hbmpChecked;
	public void* hbmpUnchecked;
	public UIntPtr dwItemData;
	/// <summary>
	/// InsertMenuItem points this at pinned ANSI bytes and sets cch to their length without the
	/// terminating zero.
	/// </summary>
	public sbyte* dwTypeData;
	public uint cch;
	public void* hbmpItem;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _OSVERSIONINFOA
{
	public uint dwOSVersionInfoSize;
	public uint dwMajorVersion;
	public uint dwMinorVersion;
	public uint dwBuildNumber;
	public uint dwPlatformId;
	public fixed sbyte szCSDVersion[128];
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _SECURITY_ATTRIBUTES
{
	public uint nLength;
	public void* lpSecurityDescriptor;
	public int bInheritHandle;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _STARTUPINFOA
{
	public uint cb;
	public sbyte* lpReserved;
	public sbyte* lpDesktop;
	public sbyte* lpTitle;
	public uint dwX;
	public uint dwY;
	public uint dwXSize;
	public uint dwYSize;
	public uint dwXCountChars;
	public uint dwYCountChars;
	public uint dwFillAttribute;
	public uint dwFlags;
	public ushort wShowWindow;
	public ushort cbReserved2;
	public byte* lpReserved2;
	public void* hStdInput;
	public void* hStdOutput;
	public void* hStdError;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _PROCESS_INFORMATION
{
	public void* hProcess;
	public void* hThread;
	public uint dwProcessId;
	public uint dwThreadId;
}

namespace Calbelia.Pen.ShellExtension
{
	/// <summary>The success codes returned to the shell.</summary>
	internal enum HResult
	{
		/// <summary>
		/// Both values are non-negative, so callers that test hr &lt; 0 treat each of them as
		/// success.
		/// </summary>
		S_OK = 0,
		S_FALSE = 1
	}

	/// <summary>The states IRunnableTask.IsRunning reports (IRTIR_TASK_*).</summary>
	internal enum TaskStatus : uint
	{
		/// <summary>
		/// Thumbnails keeps these as a uint, starting at IRTIR_TASK_NOT_RUNNING.
		/// </summary>
		IRTIR_TASK_NOT_RUNNING = 0,
		IRTIR_TASK_RUNNING = 1,
		IRTIR_TASK_SUSPENDED = 2,
		IRTIR_TASK_PENDING = 3,
		IRTIR_TASK_FINISHED = 4
	}
}
