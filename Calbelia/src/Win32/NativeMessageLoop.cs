/*
 * Runs a Win32 message pump on the calling thread. CreateMessageQueue peeks once so Windows
 * creates the thread's queue. PumpMessage takes, translates and dispatches one message.
 * PumpMessages waits up to 100 ms, then drains every pending message, returning false once a quit
 * is read.
 */
using Calbelia.Win32;

namespace Calbelia.Win32
{
  using System.Threading;
  using System.Security;
  using System.Security.Permissions;

  public class NativeMessageLoop
  {
    public static void CreateMessageQueue()
    {
      Native.MSG msg = new Native.MSG();
      UnsafeNativeMethods.PeekMessage(ref msg, Native.NullHandleRef, 1024, 1024, 0);
    }

    public static bool PumpMessage(ref Native.MSG msg)
    {
      bool notQuit = UnsafeNativeMethods.GetMessage(ref msg, Native.NullHandleRef, 0, 0);
      // GetMessage gives false for a quit message, which is passed back without translating or
      // dispatching it.
      if (!notQuit)
        return notQuit;
      UnsafeNativeMethods.TranslateMessage(ref msg);
      UnsafeNativeMethods.DispatchMessage(ref msg);
      return notQuit;
    }

    public static bool PumpMessages()
    {
      int waitResult = UnsafeNativeMethods.MsgWaitForMultipleObjects(0, 0, false, 100, 255);
      // On a return of 258 it sleeps 1 ms and reports true without reading the queue.
      if (waitResult == 258)
      {
        Thread.Sleep(1);
        return true;
      }
      Native.MSG msg = new Native.MSG();
      do
      {
        if (!NativeMessageLoop.PumpMessage(ref msg))
          return false;
      }
      while (UnsafeNativeMethods.PeekMessage(ref msg, Native.NullHandleRef, 0, 0, 0));
      return true;
    }
  }
}
