/*
 * Declares a COM paired-device interface whose ISP settings can be read and replaced as an
 * IspSettings interface object.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("1AB08538-BCD3-4927-B3AB-5BEC6C074088")]
    public interface IPairedDevice
    {
        /// <summary>
        /// GetIspSettings and SetIspSettings work on one value, at DispIds 3 and 4; both cross as
        /// COM interface references.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IspSettings GetIspSettings();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetIspSettings([MarshalAs(UnmanagedType.Interface), In] IspSettings pVal);
    }
}
