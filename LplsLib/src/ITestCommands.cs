/*
 * Declares a set of COM commands that write pidgets and strokes to page addresses, add outbox
 * items, fill pages, move files between a penPath and a pcPath, reset, disconnect, report times
 * and dump diagnostics. Every member carries FHidden and FNonBrowsable, so type-library browsers
 * do not list them, but they can still be called. All arguments are plain ints, shorts, bools or
 * BSTR strings. Results come back through an int return value or through out parameters.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    /// <summary>
    /// The Guid and member order must match the COM interface, because casting uses the Guid and
    /// early-bound calls use the vtable slot each member occupies.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("0F3D42E2-AEB2-4D59-A7BA-3B0E69E8BB56")]
    public interface ITestCommands
    {
        /// <summary>
        /// PidgetId is a 16-bit short and StrokeCount a 32-bit int, so an int value meant for
        /// PidgetId needs an explicit cast at the call site.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void WritePidget([MarshalAs(UnmanagedType.BStr), In] string PageAddress, [In] short PidgetId, [In] int StrokeCount);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void RemoveTimeStamp();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void MasterReset();

        /// <summary>
        /// AddOutboxItem takes eight positional arguments: five strings sent as BSTRs, Magic as a
        /// short, and Count and Status as ints. The order must be kept exactly when calling.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void AddOutboxItem([In] int Count, [MarshalAs(UnmanagedType.BStr), In] string PageAddress, [In] short Magic, [In] int Status, [MarshalAs(UnmanagedType.BStr), In] string Address, [MarshalAs(UnmanagedType.BStr), In] string Message, [MarshalAs(UnmanagedType.BStr), In] string Url, [MarshalAs(UnmanagedType.BStr), In] string ServiceName);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void DfuDetach();

        /// <summary>
        /// GetSegmentAttributes is the only member here that has a return value, an int.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        int GetSegmentAttributes([In] int segment);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void KHeapGetSizes();

        /// <summary>
        /// toPercent is passed on unchanged as an int, and nothing on the managed side checks its
        /// range.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void PageFillTest([MarshalAs(UnmanagedType.BStr), In] string startPageAddress, [In] int toPercent);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void ProcDump();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void SoftDisconnect();

        /// <summary>
        /// strokeData is sent as a single string, so the caller must build the stroke encoding.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void WriteStroke([MarshalAs(UnmanagedType.BStr), In] string PageAddress, [MarshalAs(UnmanagedType.BStr), In] string strokeData);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void FsRead([MarshalAs(UnmanagedType.BStr), In] string penPath, [MarshalAs(UnmanagedType.BStr), In] string pcPath);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void FsWrite([MarshalAs(UnmanagedType.BStr), In] string penPath, [MarshalAs(UnmanagedType.BStr), In] string pcPath);

        /// <summary>
        /// GetTimeVerbose fills three ints through out parameters, and the caller must declare all
        /// three.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void GetTimeVerbose(out int pSystemTimeSecond, out int pRtcTimeSecond, out int pLastStrokeTimeSecond);

        /// <summary>
        /// SoftDisconnect2 takes an int millis argument that SoftDisconnect does not.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void SoftDisconnect2([In] int millis);

        /// <summary>
        /// FillPagesAdvanced takes eight arguments, four of them consecutive bools (increnemtPage,
        /// logicalPage, eraseStrokes, percent), so swapping two at a call site still compiles.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FNonBrowsable)]
        void FillPagesAdvanced([MarshalAs(UnmanagedType.BStr), In] string startPageAddress, [In] int level, [In] bool increnemtPage, [In] bool logicalPage, [In] bool eraseStrokes, [In] bool percent, [In] int eraseStrokeLevel, [MarshalAs(UnmanagedType.BStr), In] string inputString);
    }
}
