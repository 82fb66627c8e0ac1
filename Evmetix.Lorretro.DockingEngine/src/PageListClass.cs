/*
 * Wraps a COM coclass, identified by its Guid, that exposes a list to managed code by index and by
 * enumeration, with both members implemented by the unmanaged object. Item is the default member,
 * and GetEnumerator lets foreach walk the list.
 */
namespace Evmetix.Lorretro.DockingEngine
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [
        ComImport, 
        Guid("B8642428-73F1-43B1-BACD-D0F08C100EFE"), 
        ClassInterface(ClassInterfaceType.None), 
        TypeLibType((short) 2), 
        DefaultMember("Item")
    ]
    public class PageListClass : IPageList, PageList, IEnumerable
    {
        /// <summary>
        /// The element arrives as a VARIANT converted to object, so callers must cast it.
        /// </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall), 
            DispId(0)
        ]
        [
            return: MarshalAs(UnmanagedType.Struct)
        ]
        public virtual extern object Item([In] int index);
        /// <summary>
        /// DispId -4 is the standard COM enumerator number, and the custom marshaler turns the
        /// returned IEnumVARIANT into a managed IEnumerator.
        /// </summary>
        [
            DispId(-4), 
            TypeLibFunc((short) 1), 
            MethodImpl(MethodImplOptions.InternalCall)
        ]
        [
            return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
        ]
        public virtual extern IEnumerator GetEnumerator();
    }
}
