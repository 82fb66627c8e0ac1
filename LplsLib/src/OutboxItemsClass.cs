/*
 * Proxies a creatable COM collection that offers only positional access and enumeration. It has
 * the same shape as OutboxClass but no timestamp lookup and no clearing.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2E5CE3ED-C84E-4F5F-A005-0CF13B23A3A5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OutboxItemsClass : IOutboxItems, OutboxItems, System.Collections.IEnumerable {
        /// <summary>
        /// DISPID 0 together with DefaultMember makes Item the default member for late-bound
        /// callers. The VARIANT result arrives as an object and needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Item([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

    }
}
