/*
 * Proxies a creatable COM object for a paired device. It reads and writes IspSettings as COM
 * interface pointers through a get and set pair of extern calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("695E84D1-023F-4609-B9E0-96E28CDD3B9C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PairedDeviceClass : IPairedDevice, PairedDevice {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IspSettings GetIspSettings();

        /// <summary>
        /// The parameter is declared In only, so the call sends the interface pointer and gets
        /// nothing back through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetIspSettings([MarshalAs(UnmanagedType.Interface), In] IspSettings pVal);

    }
}
