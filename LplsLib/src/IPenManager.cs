/*
 * Declares a COM entry point that registers a template service pack file, looks up a pen by string
 * Id and fetches EplsInfo for a host, with every call dispatched by the runtime.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("4DDC41F7-5D29-4964-9FDD-84C2D51FDBF2")]
    public interface IPenManager
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RegisterTemplateServicePack([MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// GetPen takes the Id as a BSTR and returns a Pen interface reference.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Pen GetPen([MarshalAs(UnmanagedType.BStr), In] string Id);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EplsInfo GetEplsInfo([MarshalAs(UnmanagedType.BStr), In] string host);
    }
}
