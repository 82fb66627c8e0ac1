/*
 * Declares a COM list of paired devices that is read by integer index.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6E0576EF-ED6F-41AB-9F59-0F36D0CB50E1")]
    public interface IPairedDevices
    {
		/// <summary>
		/// Item returns a VARIANT as object, so callers must cast the result.
		/// </summary>
		[DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([In] int index);
    }
}
