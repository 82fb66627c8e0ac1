using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// These are unmanaged entry points, bound to the machine's zlib (libz.so.1) and C library.
/// SuppressUnmanagedCodeSecurity skips the per-call code-access stack walk for them.
/// </summary>
internal class Module
{
    [SuppressUnmanagedCodeSecurity, DllImport("kernel32")]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    /// <summary>
    /// Runs the native DLL startup and teardown, which the runtime initialization calls depend on.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, DllImport("kernel32")]
    public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, DllImport("kernel32")]
    public static extern void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity, DllImport("kernel32")]
    public static extern uint GetCurrentThreadId();

    [SuppressUnmanagedCodeSecurity, DllImport("libc")]
    public static extern unsafe uint strlen(sbyte* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("libc")]
    public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    [SuppressUnmanagedCodeSecurity, DllImport("libz.so.1")]
    public static extern unsafe sbyte* zlibVersion();

    /// <summary>
    /// zlib's uLong lengths are native-sized (UIntPtr). The second argument is in/out: it holds the destination capacity on entry and the compressed
    /// length on return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, DllImport("libz.so.1")]
    public static extern unsafe int compress2(byte* p0, UIntPtr* p1, byte* p2, UIntPtr p3, int p4);

    [SuppressUnmanagedCodeSecurity, DllImport("libz.so.1")]
    public static extern unsafe int uncompress(byte* p0, UIntPtr* p1, byte* p2, UIntPtr p3);

    /// <summary>
    /// The C runtime that zlib uses is the process's own C library, loaded with it: there is nothing
    /// to start or stop, so both report success.
    /// </summary>
    public static int __crt_dll_initialize()
    {
        return 1;
    }

    public static int __crt_dll_terminate()
    {
        return 1;
    }
}
