using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// These are unmanaged entry points. SuppressUnmanagedCodeSecurity skips the per-call code-access
/// stack walk for them.
/// </summary>
internal class Module
{
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    /// <summary>
    /// Runs the native DLL startup and teardown, which the runtime initialization calls depend on.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern uint GetCurrentThreadId();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* zlibVersion();

    /// <summary>
    /// The second argument is in/out: it holds the destination capacity on entry and the compressed
    /// length on return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int compress2(byte* p0, uint* p1, byte* p2, uint p3, int p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern unsafe int uncompress(byte* p0, uint* p1, byte* p2, uint p3);
}
