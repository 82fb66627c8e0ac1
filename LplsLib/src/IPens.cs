/*
 * Exposes a COM collection of pens that can be indexed through Item or walked with foreach.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("04862A81-7F0C-467C-A0C7-F78B14262FC5")]
    [DefaultMember("Item")]
    public interface IPens : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId 0 makes Item the default dispatch member, matching DefaultMember; it returns a
        /// VARIANT, so callers must cast the object.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([In] int index);

        /// <summary>
        /// DispId -4 is the standard enumerator slot. The custom marshaler turns the COM
        /// IEnumVARIANT into an IEnumerator, and new hides IEnumerable's version.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
