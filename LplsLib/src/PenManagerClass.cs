/*
 * Proxies the creatable COM pen-manager object. It looks up Pen objects by string id, registers
 * template service packs by file name, and fetches EplsInfo for a host.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    /// <summary>
    /// ComSourceInterfaces and the _IPenManagerEvents_Event base let managed handlers subscribe
    /// with +=. The runtime wires those handlers to the native object's connection point.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_IPenManagerEvents))]
    [Guid("8141FFB4-EDF0-40C1-B3D5-58FC7C2EA598")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PenManagerClass : IPenManager, PenManager, _IPenManagerEvents_Event {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RegisterTemplateServicePack([MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Pen GetPen([MarshalAs(UnmanagedType.BStr), In] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern EplsInfo GetEplsInfo([MarshalAs(UnmanagedType.BStr), In] string host);

    }
}
