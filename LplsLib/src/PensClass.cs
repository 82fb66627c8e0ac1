/*
 * Proxies a creatable COM pens collection with default Item access and foreach enumeration, both
 * forwarded by the runtime to the native object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("40DA1DCF-595C-4329-B1ED-673036B12426")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PensClass : IPens, Pens, System.Collections.IEnumerable {
        /// <summary>
        /// Whatever index range the native object accepts, it rejects other indexes with a failing
        /// HRESULT that surfaces as a COMException. The untyped result must be cast to the expected
        /// interface.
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
