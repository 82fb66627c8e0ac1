/*
 * Declares a COM interface, identified by its Guid, whose methods are implemented by an unmanaged
 * object, with the runtime passing each call on to that object. The DispId on each method is the
 * dispatch number that late-bound callers use. Strings cross as BSTRs, and results come back
 * either as return values or through out parameters that the callee fills.
 */
namespace Evmetix.Lorretro.DockingEngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [
        ComImport, 
        TypeLibType((short) 0x1040), 
        Guid("9F3A80B9-8B29-4116-B016-20914DD8F90E")
    ]
    public partial interface ITestCommands
    {
        /// <summary>
        /// PageAddress crosses as a BSTR and PidgetId as a 16-bit short, so ids above 32767 cannot
        /// be passed.
        /// </summary>
        [
            DispId(1), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void WritePidget(
            [In, MarshalAs(UnmanagedType.BStr)] string PageAddress, 
            [In] short PidgetId, 
            [In] int StrokeCount);
        [
            TypeLibFunc((short) 0x440), 
            DispId(2), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void MasterReset();
        [
            DispId(3), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        int GetSegmentAttributes([In] int segment);
        /// <summary>
        /// The three sizes come back through out parameters filled by the unmanaged object rather
        /// than as a single return value.
        /// </summary>
        [
            TypeLibFunc((short) 0x440), 
            DispId(4), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void KHeapGetSizes(out int pSize, out int pUsed, out int pAvail);
        [
            DispId(5), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void PageFillTest([In, MarshalAs(UnmanagedType.BStr)] string startPageAddress, [In] int toPercent);
        [
            DispId(6), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void ProcDump();
        [
            DispId(7), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void SoftDisconnect();
        [
            TypeLibFunc((short) 0x440), 
            DispId(8), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void WriteStroke([In, MarshalAs(UnmanagedType.BStr)] string PageAddress, [In, MarshalAs(UnmanagedType.BStr)] string strokeData);
        /// <summary>
        /// All five values come back through out ints in the declared order, so callers must supply
        /// five variables.
        /// </summary>
        [
            DispId(11), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void GetTimeVerbose(out int pSystemTimeSecond, out int pLastStrokeTimeSecond, out int pLastKnownTimeSecond, out int pNbosDiffSecond, out int pDasDiffSecond);
        /// <summary>
        /// Takes one int by value, and it is a separate dispatch entry from SoftDisconnect at
        /// DispId 7.
        /// </summary>
        [
            DispId(12), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void SoftDisconnect2([In] int millis);
        /// <summary>
        /// The five bool flags marshal as COM VARIANT_BOOL values and both strings as BSTRs;
        /// because the flags share one type, argument order must match the declaration exactly.
        /// </summary>
        [
            TypeLibFunc((short) 0x440), 
            DispId(13), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        void FillPagesAdvanced([In, MarshalAs(UnmanagedType.BStr)] string startPageAddress, [In] int level, [In] bool increnemtPage, [In] bool logicalPage, [In] bool eraseStrokes, [In] bool percent, [In] bool quickFill, [In] int eraseStrokeLevel, [In, MarshalAs(UnmanagedType.BStr)] string inputString);
        /// <summary>
        /// Takes the same two leading arguments as WritePidget but returns an int result from the
        /// unmanaged object.
        /// </summary>
        [
            DispId(14), 
            TypeLibFunc((short) 0x440), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        int SendPidgetEvent([In, MarshalAs(UnmanagedType.BStr)] string PageAddress, [In] short PidgetId);
    }
}
