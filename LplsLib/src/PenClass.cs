/*
 * Proxies a creatable COM pen object from which the other wrappers are reached: the outbox, user
 * data, shortcuts, battery and memory status, revisions, paired devices and page list all come
 * back as interface pointers. Every member is an extern stub forwarded to the native object, and
 * the class has no fields, so each getter asks the native side again and each setter takes effect
 * there. Password, template-update and activation calls are independent COM calls, and a failing
 * HRESULT from any of them is thrown as a COMException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("137A66DB-3417-4E64-9B47-FA45D3EE2DDC")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PenClass : IPen, Pen {
        /// <summary>
        /// Returns the Outbox interface, which OutboxClass implements, giving access to queued
        /// items and their Process and Remove calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Outbox GetOutbox();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern UserData GetUserData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDataHandler LocalCopy();

        /// <summary>
        /// The UserData object crosses as a COM interface pointer. GetUserData and SetUserData form
        /// a get and set pair, and so do the address-shortcut methods below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetUserData([MarshalAs(UnmanagedType.Interface), In] UserData pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AddressShortcuts GetAddressShortcuts();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetAddressShortcuts([MarshalAs(UnmanagedType.Interface), In] AddressShortcuts pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern BatteryStatus GetBatteryStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MemoryStatus GetMemoryStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Revisions GetRevisions();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PairedDevices GetPairedDevices();

        /// <summary>
        /// Reports the pen time split into whole seconds and a milliseconds part, the same two-part
        /// form that GetItem on the outbox accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetTime(out int timeSecond, out int timeMilliSecond);

        /// <summary>
        /// Bool results travel as COM VARIANT_BOOL return values. False is an ordinary answer,
        /// while a failing HRESULT throws instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool AllowAccess();

        /// <summary>
        /// Both strings go over as BSTRs, and a null string goes as a null BSTR. savePin is handed
        /// unchanged to the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern bool AllowAccessWithPassword([MarshalAs(UnmanagedType.BStr), In] string pass, [In] bool savePin);

        /// <summary>
        /// TemplateUpdateNeeded and LocalTemplateUpdateAvailable are checks that pair with
        /// GlobalTemplateUpdate and LocalTemplateUpdate. The wrapper does not tie an update to its
        /// check, so callers decide whether to test first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool TemplateUpdateNeeded();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void GlobalTemplateUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool LocalTemplateUpdateAvailable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void LocalTemplateUpdate();

        /// <summary>
        /// Most password calls report success as a bool. UnregisterPassword and SetPasswordHint
        /// return nothing and can signal failure only by an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void UnregisterPassword();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool IsPasswordSet();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool SetPassword([MarshalAs(UnmanagedType.BStr), In] string newPassword);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool ChangePassword([MarshalAs(UnmanagedType.BStr), In] string oldPassword, [MarshalAs(UnmanagedType.BStr), In] string newPassword);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool RemovePassword([MarshalAs(UnmanagedType.BStr), In] string pass);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void SetPasswordHint([MarshalAs(UnmanagedType.BStr), In] string passwordHint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPasswordHint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern bool IsLocked();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PageList GetPageList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void RemoveAllStrokes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void RemoveAllLocalStrokes();

        /// <summary>
        /// Minimum and maximum pressure come from separate native calls with no caching here, so a
        /// caller scaling readings needs to fetch both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern int GetPressureMin();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern int GetPressureMax();

        /// <summary>
        /// Garbage collection, auto power-off, Bluetooth disconnect and write permission each have
        /// their own getter and setter. A read after a set asks the native object again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern bool GetGarbageCollection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void SetGarbageCollection([In] bool val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern int GetAutoPowerOff();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void SetAutoPowerOff([In] int val);

        /// <summary>
        /// The activation calls keep no state in this class. Any required order between checking,
        /// starting and completing activation is left to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern bool NeedsEplsActivation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool StartEplsActivation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void CompleteEplsActivation();

        /// <summary>
        /// The user name and password are sent as BSTRs. The call returns nothing, so a rejected
        /// login can surface only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void CompleteEplsActivationWithAuthentication([MarshalAs(UnmanagedType.BStr), In] string user, [MarshalAs(UnmanagedType.BStr), In] string psw);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void SetAllowPenDisconnectBt([In] bool value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern bool GetAllowPenDisconnectBt();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void SetAllowWrite([In] bool value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern bool GetAllowWrite();

        /// <summary>
        /// ComAliasName records the type-library name LplsLib.MmiState for the parameter's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void SetMmiState([ComAliasName("LplsLib.MmiState"), In] MmiState newState);

        /// <summary>
        /// Takes no arguments, and on the managed side it does not consult the
        /// SetAllowPenDisconnectBt setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void DisconnectBt();

    }
}
