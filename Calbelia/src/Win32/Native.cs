/*
 * Declares the managed shapes of Win32 data that the interop calls in this namespace exchange:
 * window-creation and GUI-thread records, synthetic input records, message and rectangle records,
 * window-class records, and callback delegate signatures. The marshaller copies these field by
 * field to and from native memory, so field order and types must match what the native side
 * expects. GUITHREADINFO also turns its window handles into thread and process ids through
 * GetWindowThreadProcessId.
 */
using Calbelia.Win32;

namespace Calbelia.Win32
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization.Formatters;
  using System.Runtime.Versioning;
  using System.Security;
  using System.Security.Permissions;

  public class Native
  {
    private static HandleRef m_currentProcessHandleRef;
    private static HandleRef m_nullHandleRef;
    /// <summary>
    /// Equals STANDARD_RIGHTS_REQUIRED plus SYNCHRONIZE plus 3 (983040 + 1048576 + 3 = 2031619);
    /// OpenEvent passes it as the requested access.
    /// </summary>
    public const int EVENT_ALL_ACCESS = 2031619;
    public const int STANDARD_RIGHTS_REQUIRED = 983040;
    public const int SYNCHRONIZE = 1048576;

    public struct CBT_CREATEWND
    {
      public IntPtr lpcs;
      public IntPtr hwndInsertAfter;
      /// <summary>
      /// The getter copies the block at lpcs into a new CREATESTRUCT, so edits to the returned
      /// object reach native memory only when assigned back through the setter; lpcs must point to
      /// a valid block in both directions.
      /// </summary>
      public Native.CREATESTRUCT CreateStruct
      {
        get
        {
          return (Native.CREATESTRUCT)Marshal.PtrToStructure(this.lpcs, typeof(Native.CREATESTRUCT));
        }
        set
        {
          // Passing false leaves what the old block at lpcs points to, such as its strings, to its
          // owner while the new value is written over it.
          Marshal.StructureToPtr(value, this.lpcs, false);
        }
      }
    }

    /// <summary>
    /// Field order is the native layout; reordering or retyping a field shifts every later offset
    /// read and written through CBT_CREATEWND.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CREATESTRUCT
    {
      public IntPtr lpCreateParams;
      public IntPtr hInstance;
      public IntPtr hMenu;
      public IntPtr hwndParent;
      public int cy;
      public int cx;
      public int y;
      public int x;
      public int style;
      public string lpszName;
      public string lpszClass;
      public int dwExStyle;
    }

    public delegate int ConHndlr(Constants.ConsoleCtrlEvent signalType);

    public delegate bool EnumWindowsCallback(IntPtr hWnd, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    public class GUITHREADINFO
    {
      public int cbSize;
      public int flags;
      public IntPtr hwndActive;
      public IntPtr hwndFocus;
      public IntPtr hwndCapture;
      public IntPtr hwndMenuOwner;
      public IntPtr hwndMoveSize;
      public IntPtr hwndCaret;
      public Native.RECT rcCaret;

      public GUITHREADINFO()
      {
        // Computed from the marshaled layout rather than fixed, so the size the native side reads
        // follows the field list and the pointer width.
        this.cbSize = Marshal.SizeOf(typeof(Native.GUITHREADINFO));
        this.flags = 0;
        this.hwndActive = IntPtr.Zero;
        this.hwndFocus = IntPtr.Zero;
        this.hwndCapture = IntPtr.Zero;
        this.hwndMenuOwner = IntPtr.Zero;
        this.hwndMoveSize = IntPtr.Zero;
        this.hwndCaret = IntPtr.Zero;
        this.rcCaret = new Native.RECT();
      }

      public int ThreadId
      {
        get
        {
          IntPtr handle = this.FirstNonNullWindow;
          if (handle == IntPtr.Zero)
            return 0;
          int lpdwProcessId;
          // Passing this object as the HandleRef wrapper keeps it alive for the call; the return
          // value is the thread id, while ProcessId makes the same call and keeps the out value
          // instead.
          return UnsafeNativeMethods.GetWindowThreadProcessId(new HandleRef(this, handle), out lpdwProcessId);
        }
      }

      public int ProcessId
      {
        get
        {
          IntPtr handle = this.FirstNonNullWindow;
          if (handle == IntPtr.Zero)
            return 0;
          int lpdwProcessId;
          UnsafeNativeMethods.GetWindowThreadProcessId(new HandleRef(this, handle), out lpdwProcessId);
          return lpdwProcessId;
        }
      }

      /// <summary>
      /// Checks the handles in a fixed order (active, focus, capture, menu owner, move-size, caret)
      /// and returns the first non-zero one; when all are zero, ThreadId and ProcessId report 0
      /// without a native call.
      /// </summary>
      private IntPtr FirstNonNullWindow
      {
        get
        {
          if (this.hwndActive != IntPtr.Zero)
            return this.hwndActive;
          if (this.hwndFocus != IntPtr.Zero)
            return this.hwndFocus;
          if (this.hwndCapture != IntPtr.Zero)
            return this.hwndCapture;
          if (this.hwndMenuOwner != IntPtr.Zero)
            return this.hwndMenuOwner;
          if (this.hwndMoveSize != IntPtr.Zero)
            return this.hwndMoveSize;
          if (this.hwndCaret != IntPtr.Zero)
            return this.hwndCaret;
          return IntPtr.Zero;
        }
      }
    }

    public static HandleRef NullHandleRef
    {
      get
      {
        return Native.m_nullHandleRef;
      }
    }

    public static HandleRef CurrentProcessHandleRef
    {
      get
      {
        return Native.m_currentProcessHandleRef;
      }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct HARDWAREINPUT
    {
      public int uMsg;
      public short wParamL;
      public short wParamH;
    }

    public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// type selects which of mi, ki or hi is meaningful; the three overlap at offset 4, so writing
    /// one overwrites the bytes of the others.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Input
    {
      [FieldOffset(0)]
      public int type;
      [FieldOffset(4)]
      public Native.MOUSEINPUT mi;
      [FieldOffset(4)]
      public Native.KEYBDINPUT ki;
      [FieldOffset(4)]
      public Native.HARDWAREINPUT hi;
    }

    public struct KEYBDINPUT
    {
      public short wVk;
      public short wScan;
      public int dwFlags;
      public int time;
      public IntPtr dwExtraInfo;
    }

    public struct MOUSEINPUT
    {
      public int dx;
      public int dy;
      public int mouseData;
      public int dwFlags;
      public int time;
      public IntPtr dwExtraInfo;
    }

    public struct MSG
    {
      public IntPtr hwnd;
      public int message;
      public IntPtr wParam;
      public IntPtr lParam;
      public int time;
      public int pt_x;
      public int pt_y;
    }

    public struct RECT
    {
      public int left;
      public int top;
      public int right;
      public int bottom;

      public RECT(int left, int top, int right, int bottom)
      {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
      }

      /// <summary>
      /// Turns position plus size into edges: FromXYWH(10, 20, 30, 40) gives left 10, top 20, right
      /// 40, bottom 60. A negative size yields right below left or bottom below top, with no check.
      /// </summary>
      public static Native.RECT FromXYWH(int x, int y, int width, int height)
      {
        return new Native.RECT(x, y, x + width, y + height);
      }
    }

    /// <summary>
    /// Raw-pointer form of the window-class record: the procedure and both names are plain
    /// addresses the caller must supply and keep valid, unlike WNDCLASS, whose delegate and strings
    /// the marshaller converts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class WNDCLASS_I
    {
      public int style;
      public IntPtr lpfnWndProc;
      public int cbClsExtra;
      public int cbWndExtra;
      public IntPtr hInstance;
      public IntPtr hIcon;
      public IntPtr hCursor;
      public IntPtr hbrBackground;
      public IntPtr lpszMenuName;
      public IntPtr lpszClassName;

      public WNDCLASS_I()
      {
        this.style = 0;
        this.lpfnWndProc = IntPtr.Zero;
        this.cbClsExtra = 0;
        this.cbWndExtra = 0;
        this.hInstance = IntPtr.Zero;
        this.hIcon = IntPtr.Zero;
        this.hCursor = IntPtr.Zero;
        this.hbrBackground = IntPtr.Zero;
        this.lpszMenuName = IntPtr.Zero;
        this.lpszClassName = IntPtr.Zero;
      }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class WNDCLASS
    {
      public int style;
      /// <summary>
      /// The delegate must stay referenced from managed code for as long as native code may call
      /// through the pointer made from it, or the collector can reclaim it.
      /// </summary>
      public WndProc lpfnWndProc;
      public int cbClsExtra;
      public int cbWndExtra;
      public IntPtr hInstance;
      public IntPtr hIcon;
      public IntPtr hCursor;
      public IntPtr hbrBackground;
      public string lpszMenuName;
      public string lpszClassName;

      public WNDCLASS()
      {
        this.style = 0;
        this.lpfnWndProc = null;
        this.cbClsExtra = 0;
        this.cbWndExtra = 0;
        this.hInstance = IntPtr.Zero;
        this.hIcon = IntPtr.Zero;
        this.hCursor = IntPtr.Zero;
        this.hbrBackground = IntPtr.Zero;
        this.lpszMenuName = null;
        this.lpszClassName = null;
      }
    }

    public delegate IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
  }
}
