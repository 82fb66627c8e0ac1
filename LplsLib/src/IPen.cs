/*
 * Declares the managed view of a COM pen object. Its members fetch further COM objects (outbox,
 * user data, status, page list), check and manage passwords and access, run template updates, read
 * and change device settings, step through activation, and control Bluetooth. Each call is routed
 * by the runtime to the underlying COM object, so no C# body exists. A failing HRESULT surfaces as
 * an exception, and a bool result is the value reported on success. Several settings come as
 * Get/Set pairs on one value, such as user data, address shortcuts, garbage collection, auto power
 * off, Bluetooth disconnect and writing.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LplsLib
{
    /// <summary>
    /// The Guid is the interface identifier the runtime requests when casting to IPen, so changing
    /// it makes the cast fail. Member order fixes the vtable slot used by early-bound calls, and
    /// each DispId fixes the number used by late-bound callers, so neither may be rearranged.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("3EFAD085-A213-46ED-AAA1-2908A0866C3B")]
    public interface IPen
    {
        /// <summary>
        /// The getters in this group return interface references marshaled from the COM object, not
        /// plain data.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Outbox GetOutbox();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        UserData GetUserData();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataHandler LocalCopy();

        /// <summary>
        /// SetUserData works on the same value that GetUserData (DispId 3) returns.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetUserData([MarshalAs(UnmanagedType.Interface), In] UserData pVal);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AddressShortcuts GetAddressShortcuts();

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAddressShortcuts([MarshalAs(UnmanagedType.Interface), In] AddressShortcuts pVal);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BatteryStatus GetBatteryStatus();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MemoryStatus GetMemoryStatus();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Revisions GetRevisions();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PairedDevices GetPairedDevices();

        /// <summary>
        /// GetTime returns two ints through out parameters rather than a return value, so the
        /// caller must supply both variables; the names split one time into seconds and
        /// milliseconds.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetTime(out int timeSecond, out int timeMilliSecond);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool AllowAccess();

        /// <summary>
        /// The password crosses as a BSTR together with savePin; the bool result, like
        /// AllowAccess's, arrives as a COM VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool AllowAccessWithPassword([MarshalAs(UnmanagedType.BStr), In] string pass,
			[In] bool savePin);

        /// <summary>
        /// TemplateUpdateNeeded returns a bool that a caller can test before GlobalTemplateUpdate;
        /// the declaration itself imposes no order.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool TemplateUpdateNeeded();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GlobalTemplateUpdate();

        /// <summary>
        /// LocalTemplateUpdateAvailable is the bool check for LocalTemplateUpdate, in the same way
        /// that TemplateUpdateNeeded relates to the global update.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LocalTemplateUpdateAvailable();

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LocalTemplateUpdate();
		
		[DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UnregisterPassword();
		
		[DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsPasswordSet();
		
		/// <summary>
		/// SetPassword, ChangePassword and RemovePassword report their outcome as a bool, while
		/// IsPasswordSet reads the current state; every password string is passed as a BSTR.
		/// </summary>
		[DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool SetPassword([MarshalAs(UnmanagedType.BStr), In] string newPassword);
		
		[DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool ChangePassword([MarshalAs(UnmanagedType.BStr), In] string oldPassword, [MarshalAs(UnmanagedType.BStr), In] string newPassword);
		
		[DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool RemovePassword([MarshalAs(UnmanagedType.BStr), In] string pass);
		
		/// <summary>
		/// SetPasswordHint and GetPasswordHint form a pair on one string value.
		/// </summary>
		[DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetPasswordHint([MarshalAs(UnmanagedType.BStr), In] string passwordHint);
		
		[DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPasswordHint();
		
		[DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsLocked();
		
		[DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PageList GetPageList();
		
		[DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveAllStrokes();
		
		[DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveAllLocalStrokes();
		
		/// <summary>
		/// GetPressureMin and GetPressureMax return the two ends of the pen's pressure range as
		/// plain ints.
		/// </summary>
		[DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetPressureMin();
		
		[DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetPressureMax();
		
		/// <summary>
		/// GetGarbageCollection/SetGarbageCollection and GetAutoPowerOff/SetAutoPowerOff are
		/// read/write pairs, the first on a bool and the second on an int.
		/// </summary>
		[DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool GetGarbageCollection();
		
		[DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetGarbageCollection([In]bool val);
		
		[DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetAutoPowerOff();
		
		[DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAutoPowerOff([In]int val);
		
		/// <summary>
		/// These four members form one group: a bool check, a bool start, and two completion
		/// variants, the second of which takes user and psw as BSTRs.
		/// </summary>
		[DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool NeedsEplsActivation();
		
		[DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool StartEplsActivation();
		
		[DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CompleteEplsActivation();
		
		[DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CompleteEplsActivationWithAuthentication([MarshalAs(UnmanagedType.BStr), In]string user, [MarshalAs(UnmanagedType.BStr), In]string psw);
		
		/// <summary>
		/// SetAllowPenDisconnectBt/GetAllowPenDisconnectBt and SetAllowWrite/GetAllowWrite each
		/// store and return one bool.
		/// </summary>
		[DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAllowPenDisconnectBt([In]bool value);
		
		[DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool GetAllowPenDisconnectBt();
		
		[DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAllowWrite([In]bool value);
		
		[DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool GetAllowWrite();
		
		/// <summary>
		/// The enum is passed as its integer value; ComAliasName only records the type-library name
		/// LplsLib.MmiState and does not change marshaling.
		/// </summary>
		[DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetMmiState([In, ComAliasName("LplsLib.MmiState")] MmiState newState);
		
		[DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DisconnectBt();
		
	}

    /// <summary>
    /// The values follow declaration order: MMI_PEN_CONTROLLED is 0, MMI_SENDING 1, MMI_SUCCEEDED 2
    /// and MMI_FAILED 3. These numbers are what SetMmiState sends, so reordering the members
    /// changes what the COM object receives.
    /// </summary>
    public enum MmiState
    {
        MMI_PEN_CONTROLLED,
        MMI_SENDING,
        MMI_SUCCEEDED,
        MMI_FAILED
    }
}
