/*
 * Wraps a COM collection of subscribers that can be read by index through Item, walked with
 * foreach, and sized with Count.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
namespace LplsLib {

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("2F2CFEB2-A3FE-4804-A76C-7D3E15B3A540")]
	[DefaultMember("Item")]
	public interface ISubscribers : System.Collections.IEnumerable {

		/// <summary>
		/// Unlike IPens.Item, this returns a typed ISubscriber rather than a VARIANT, so no cast is
		/// needed.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISubscriber Item([In] int index);

		/// <summary>
		/// Uses the same enumerator pattern as IPens: DispId -4 plus a marshaler that converts
		/// IEnumVARIANT to IEnumerator.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Count is read-only, and its getter is dispatched on DispId 1.
		/// </summary>
		[DispId(1)]
		int Count {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			get;
		}
	}
}
