/*
 * Wraps Win32 and COM calls with error handling. ThrowLastError turns failures into managed
 * exceptions. The ProgID lookup logs a warning, then falls back to a second API. Event creation
 * reports whether a named event was newly made.
 */
using Calbelia.Win32;

namespace Calbelia.Win32
{
  using System;
  using Calbelia.Diagnostics.Log;
  using System.Runtime.InteropServices;
  using System.Runtime.ConstrainedExecution;
  using Calbelia.Diagnostics;

  public class NativeMethods
  {
    [NonSerialized]
    private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

    public static void ThrowLastError()
    {
      Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
    }

    public static Guid ClsIdFromProgId(string progId)
    {
      try
      {
        Guid rclsid;
        // If this call throws, the warning is logged with the ProgID and the plain lookup is
        // tried; an exception from that second call propagates to the caller.
        UnsafeNativeMethods.CLSIDFromProgIDEx(progId, out rclsid);
        return rclsid;
      }
      catch (Exception ex)
      {
        Log.WarningId(progId, ex);
        Guid rclsid;
        UnsafeNativeMethods.CLSIDFromProgID(progId, out rclsid);
        return rclsid;
      }
    }

    internal static IntPtr CreateEvent(bool manualReset, bool initialState)
    {
      bool createdNew;
      return NativeMethods.CreateEvent(manualReset, initialState, null, out createdNew);
    }

    internal static IntPtr CreateEvent(bool manualReset, bool initialState, string name)
    {
      bool createdNew;
      return NativeMethods.CreateEvent(manualReset, initialState, name, out createdNew);
    }

    internal static IntPtr CreateEvent(bool manualReset, bool initialState, string name, out bool createdNew)
    {
      IntPtr handle = SafeNativeMethods.CreateEvent(Native.NullHandleRef, manualReset, initialState, name);
      if (handle == IntPtr.Zero)
      {
        createdNew = false;
        NativeMethods.ThrowLastError();
      }
      else
        createdNew = Marshal.GetLastWin32Error() != 183;
      return handle;
    }

    internal static IntPtr OpenEvent(string name)
    {
      // Returns the handle as received, with no zero check and no thrown error, unlike
      // CreateEvent.
      return SafeNativeMethods.OpenEvent(Native.EVENT_ALL_ACCESS, true, name);
    }
  }
}
