/*
 * Proxies a creatable COM page-list collection whose extern members the runtime forwards to the
 * native object. Elements come back untyped, either by index or through foreach.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EBBB1228-41A5-43C2-821E-48C21EBD9026")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PageListClass : IPageList, PageList, System.Collections.IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Item([In] int index);

        /// <summary>
        /// Because this method sits at DISPID -4, the custom marshaler converts the native
        /// enumerator, so a C# foreach over a PageListClass walks the native list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

    }
}
