/*
 * Proxies a creatable COM collection of paired devices. Item sits at DISPID 2 rather than 0, and
 * no enumerator is declared, so elements are reached by index alone and the result must be cast.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("370B3195-FED3-4BC0-BF08-76D3576658B7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PairedDevicesClass : IPairedDevices, PairedDevices {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Item([In] int index);

    }
}
