/*
 * Platform-invoke declarations and access constants for kernel32 event, memory, file-mapping,
 * handle and profile-file functions. With no CharSet given, strings are marshalled as ANSI and the
 * runtime binds to the ANSI entry point, such as CreateEventA.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Calbelia.OS
{
	public class Kernel32
	{
        #region Definitions
		public const int STANDARD_RIGHTS_REQUIRED = 0x000F0000;
		public const int SYNCHRONIZE = 0x00100000;

		public const int EVENT_MODIFY_STATE = 0x0002;
		/// <summary>
		/// Worked value: 0x000F0000 | 0x00100000 | 0x0003 gives 0x001F0003, full access to an event
		/// object, for OpenEvent's dwDesiredAccess.
		/// </summary>
		public const int EVENT_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE | 0x0003;
		#endregion

		#region Event functions

		#region CreateEvent
		/// <summary>
		/// Returns a handle to a new event, or to the existing one when lpName is already taken, or
		/// zero on failure; release it with CloseHandle.
		/// </summary>
		[DllImport("Kernel32.dll",EntryPoint="CreateEvent")]
		public static extern IntPtr CreateEvent(IntPtr lpEventAttributes,
			bool bManualReset,
			bool bInitialState,
			string lpName);
		#endregion

		#region OpenEvent
		/// <summary>
		/// Opens an existing named event only and returns zero on failure.
		/// </summary>
		[DllImport("Kernel32.dll",EntryPoint="OpenEvent")]
		public static extern IntPtr OpenEvent(int dwDesiredAccess,
			bool bInheritHandle,
			string lpName);
		#endregion

		#region SetEvent
		[DllImport("Kernel32.dll",EntryPoint="SetEvent")]
		public static extern bool SetEvent(IntPtr hEvent);
		#endregion
		
		#region ResetEvent
		[DllImport("Kernel32.dll",EntryPoint="ResetEvent")]
		public static extern bool ResetEvent(IntPtr hEvent);
		#endregion
		
		#endregion
		
		#region Global Memory

		#region GlobalAlloc
		/// <summary>
		/// Returns a global memory handle, or zero on failure. The block stays allocated until
		/// GlobalFree is called or the system takes ownership, as SetClipboardData does.
		/// </summary>
		[DllImport("Kernel32.dll",EntryPoint="GlobalAlloc")]
		public static extern IntPtr GlobalAlloc(uint flag, int size);
		#endregion

		#region GlobalFree
		[DllImport("Kernel32.dll",EntryPoint="GlobalFree")]
		public static extern IntPtr GlobalFree(IntPtr hMem);
		#endregion
		
		#region CloseHandle
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
		public static extern bool CloseHandle(IntPtr hObject);
		#endregion
		
		#region CreateFileMapping
		/// <summary>
		/// The maximum size is split into high and low 32-bit halves; a zero return means failure.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CreateFileMapping")]
		public static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, int flProtect,
			int dwMaximumSizeHigh, int dwMaximumSizeLow, string lpName);
		#endregion
		
		#region MapViewOfFile
		[DllImport("kernel32.dll", EntryPoint = "MapViewOfFile")]
		public static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, int dwDesiredAccess,
			int dwFileOffsetHigh, int dwFileOffsetLow, int dwNumberOfBytesToMap);
		#endregion
		
		#region UnmapViewOfFile
		[DllImport("kernel32.dll", EntryPoint = "UnmapViewOfFile")]
		public static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);
		#endregion

		#endregion
		
		#region WritePrivateProfileSection
		[DllImport("kernel32.dll",EntryPoint="WritePrivateProfileSection")]
		public static extern bool WritePrivateProfileSection(string AppName, string SectionName, 
			string FileName); 
		#endregion

		#region WritePrivateProfileString
		[DllImport("kernel32.dll",EntryPoint="WritePrivateProfileString")]
		public static extern bool WritePrivateProfileString(string AppName, string KeyName,
			string Value, string FileName);
		#endregion
		
		#region GetPrivateProfileString
		/// <summary>
		/// Size is the capacity, in characters, of ReturnedString. The return value is the count of
		/// characters copied, not counting the terminating null, and Default is copied when the key
		/// is missing.
		/// </summary>
		[DllImport("kernel32.dll",EntryPoint="GetPrivateProfileString")]
		public static extern int GetPrivateProfileString(string AppName, string KeyName, 
			string Default, StringBuilder ReturnedString, int Size, string FileName); 
		#endregion
		
	}
}
