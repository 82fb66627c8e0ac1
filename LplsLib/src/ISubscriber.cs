/*
 * Describes a COM subscriber that reports its ProgId, paper category, page addresses and
 * default-application flag, and that can be signalled through Notify.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
namespace LplsLib {

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("C3AA1B44-EE4B-4801-A0C1-083F8B66EEA6")]
	public interface ISubscriber {
		
		[DispId(1)]
		string ProgId {
			// MethodImpl sits on the getter because the accessor, not the property, is the call
			// routed to COM; DispId appears on both.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(2)]
		string PaperCategory {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Notify();
		
		/// <summary>
		/// PageAddresses has no MarshalAs, so the array uses the interop default for COM.
		/// </summary>
		[DispId(4)]
		string[] PageAddresses {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(4)]
			get;
		}
		
		[DispId(5)]
		bool DefaultApplication {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(5)]
			get;
		}
		
	}
}
