/*
 * Proxies a creatable COM coclass, identified by the GUID below, as a managed class whose extern
 * members the runtime forwards to the native object. Callers reach outbox entries by position, by
 * a seconds-and-milliseconds timestamp pair, or by enumeration, and can clear them all. Any
 * failing HRESULT comes back as a COMException.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CA527543-BF55-4BE2-984C-57FFA5263616")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OutboxClass : IOutbox, Outbox, System.Collections.IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Item([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OutboxItem GetItem([In] int timeStampSeconds, [In] int timeStampMilliSeconds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveAllItems();

        /// <summary>
        /// DISPID -4 is the new-enum slot. The custom marshaler wraps the native IEnumVARIANT as an
        /// IEnumerator so foreach works, and the restricted flag hides the method from type-library
        /// browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

    }
}
