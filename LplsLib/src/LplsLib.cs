#pragma warning disable 1591

namespace LplsLib {
    using System.Reflection;
    
    
    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this interface; if the object does not answer to it, the cast fails. Changing it breaks
    /// every cast.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("988F82C3-2E76-4492-9882-F7DBB57EAAB5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAddressShortcuts {
        
        /// <summary>
        /// The object result is marshaled as a VARIANT, so the caller receives whatever type the
        /// COM side stored in it and must cast it before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Item([System.Runtime.InteropServices.In()] int index);
    }
    
    /// <summary>
    /// Zero means success and every other member is negative, in the COM HRESULT form where a
    /// negative value signals failure, so a failed call's code can be cast to this enum to get its
    /// name.
    /// </summary>
    public enum ErrorCodes {
        
        /// <summary>
        /// The pen is not connected.
        /// </summary>
        EVMETIX_E_PEN_NOT_CONNECTED = -2147220735,
        
        /// <summary>
        /// Synchronization aborted by user.
        /// </summary>
        EVMETIX_E_SYNC_ABORTED = -2147220734,
        
        /// <summary>
        /// The local storage is full, nothing more can be written to that.
        /// </summary>
        EVMETIX_E_DISK_FULL = -2147220733,
        
        /// <summary>
        /// No write access to requested file or directory, or the file is opened by some other application that does not share the file handle.
        /// </summary>
        EVMETIX_E_SHARE_VIOLATION = -2147220732,
        
        /// <summary>
        /// The file or directory ‘Antid’ could not be found on the computer.
        /// </summary>
        EVMETIX_E_BAD_CONFIG = -2147220731,
        
        /// <summary>
        /// No internet connection. Reason, no local network or no exernal connection. Or no external connection for server access.
        /// </summary>
        EVMETIX_E_NO_NETWORK = -2147220730,
        
        /// <summary>
        /// Server returned an error. It could be some plugin software that returned an error or the server itself that messed up and/or crashed during request processing.
        /// </summary>
        EVMETIX_E_SERVER_ERROR = -2147220729,
        
        /// <summary>
        /// The service pack version of the file does not match the available code. The proper update of the code will in this case clear up the proble.
        /// </summary>
        EVMETIX_E_TEMPLATE_SERVICE_PACK_VERSION = -2147220728,
        
        /// <summary>
        /// From the first member down to the PGC read error, each value is one above the one before
        /// it, 75 in all, from -2147220735 to -2147220661. For example, this member is -2147220727,
        /// one above the service pack version code at -2147220728.
        /// </summary>
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FORMAT = -2147220727,
        
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FILE_NOT_FOUND = -2147220726,
        
        EVMETIX_E_TEMPLATE_SERVICE_PACK_UNKNOWN = -2147220725,
        
        /// <summary>
        /// The values are set in the type library, so new members must not reuse or shift an
        /// existing number.
        /// </summary>
        EVMETIX_E_NOT_ALLOWED = -2147220724,
        
        EVMETIX_E_SYNC_ALREADY_IN_PROGRESS = -2147220723,
        
        EVMETIX_E_STROKE_STORAGE_VERSION_INVALID = -2147220722,
        
        EVMETIX_E_PEN_VERSION = -2147220721,
        
        EVMETIX_E_INTERNET_UNEXPECTED_ERROR = -2147220720,
        
        EVMETIX_E_INTERNET_CONNECTION_FAILED = -2147220719,
        
        EVMETIX_E_INTERNET_NAME_NOT_RESOLVED = -2147220718,
        
        EVMETIX_E_INTERNET_TIMEOUT = -2147220717,
        
        EVMETIX_E_INTERNET_MALFORMED_RESPONSE = -2147220716,
        
        /// <summary>
        /// GPLS-prefixed members are not in one block: they appear here and again further down, so
        /// group them by name, not by value range.
        /// </summary>
        EVMETIX_E_GPLS_SERVICE_NOT_FOUND = -2147220715,
        
        EVMETIX_E_GPLS_PEN_LOCKED_USER = -2147220714,
        
        EVMETIX_E_GPLS_ENCRYPTION_FAILED = -2147220713,
        
        EVMETIX_E_GPLS_SERVICE_NOT_COMPATIBLE = -2147220712,
        
        EVMETIX_E_GPLS_BUSY = -2147220711,
        
        EVMETIX_E_GPLS_AUTHENTICATION_FAILED = -2147220710,
        
        EVMETIX_E_GPLS_MALFORMED_RESPONSE = -2147220709,
        
        EVMETIX_E_GPLS_SERVICE_LOCKED = -2147220708,
        
        EVMETIX_E_GPLS_SERVICE_INACTIVE = -2147220707,
        
        EVMETIX_E_SERVICE_CONNECTION_FAILED = -2147220706,
        
        EVMETIX_E_SERVICE_TIMEOUT = -2147220705,
        
        EVMETIX_E_SERVICE_NAME_NOT_RESOLVED = -2147220704,
        
        EVMETIX_E_SERVICE_MALFORMED_RESPONSE = -2147220703,
        
        EVMETIX_E_SERVICE_ABORT = -2147220702,
        
        /// <summary>
        /// EPLS-prefixed members, like the GPLS ones, are spread across the sequence rather than
        /// kept together.
        /// </summary>
        EVMETIX_E_EPLS_MUST_RESET_BEFORE_ACTIVATE = -2147220701,
        
        EVMETIX_E_EPLS_PATTERN_ALREADY_USED = -2147220700,
        
        EVMETIX_E_EPLS_PEN_NOT_ACTIVE = -2147220699,
        
        EVMETIX_E_EPLS_PROVIDER_ACCESS_DENIED = -2147220698,
        
        EVMETIX_E_GPLS_EPLS_ONLY = -2147220697,
        
        EVMETIX_E_GPLS_PEN_UNKNOWN = -2147220696,
        
        EVMETIX_E_SERVICE_ABORT_CLICKED = -2147220695,
        
        EVMETIX_E_PEN_ACCESS_NOT_ALLOWED = -2147220694,
        
        EVMETIX_E_SERVICE_UNEXPECTED_ERROR = -2147220693,
        
        EVMETIX_E_SERVICE_ENCRYPTION_FAILED = -2147220692,
        
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_AUTHENTICATE = -2147220691,
        
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_CONFIRM = -2147220690,
        
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_SHOWTEXT = -2147220689,
        
        /// <summary>
        /// This member is -2147220688, which sits between two SERVICE_UNSUPPORTED codes and GPLS
        /// codes, so order by value does not follow the prefix.
        /// </summary>
        EVMETIX_E_GPLS_PEN_LOCKED_ADMIN = -2147220688,
        
        EVMETIX_E_REDIRECTION_NOT_ENABLED = -2147220687,
        
        EVMETIX_E_EPLS_INCORRECT_ACTIVATION_KEY = -2147220686,
        
        EVMETIX_E_STROKE_STORAGE_NOT_FOUND = -2147220685,
        
        EVMETIX_E_DISK_READ_ERROR = -2147220684,
        
        EVMETIX_E_DISK_WRITE_ERROR = -2147220683,
        
        EVMETIX_E_ACCESS_DENIED = -2147220682,
        
        EVMETIX_E_MALFORMED_RESPONSE = -2147220681,
        
        /// <summary>
        /// Differs from the USER and ADMIN lock codes above; all three are separate values and must
        /// be compared separately.
        /// </summary>
        EVMETIX_E_GPLS_PEN_LOCKED = -2147220680,
        
        EVMETIX_E_PAD_NOT_FOUND = -2147220679,
        
        EVMETIX_E_GPLS_HTTP_RESPONSE_ERROR = -2147220678,
        
        EVMETIX_E_GPLS_SUBSCRIPTION_LOCKED = -2147220677,
        
        EVMETIX_E_GPLS_PEN_HAS_NO_SUBSCRIPTION = -2147220676,
        
        EVMETIX_E_SERVICE_HTTP_RESPONSE_ERROR = -2147220675,
        
        EVMETIX_E_GPLS_UNEXPECTED_ERROR = -2147220674,
        
        /// <summary>
        /// The values rise by one down the list; this one is -2147220673.
        /// </summary>
        EVMETIX_E_NOSUCHPAGE = -2147220673,
        
        EVMETIX_E_EPLS_PNP_ACTIVATION_NOT_SUPPORTED = -2147220672,
        
        EVMETIX_E_EPLS_PNP_ACTIVATION_SESSION_TIMEOUT = -2147220671,
        
        EVMETIX_E_EPLS_PNP_ACTIVATION_AUITHENTICATION_ERROR = -2147220670,
        
        EVMETIX_E_EPLS_PNP_ACTIVATION_XML_ERROR = -2147220669,
        
        EVMETIX_E_EPLS_1X_ACTIVATION_SET = -2147220668,
        
        EVMETIX_E_EPLS_PNP_ACTIVATION_ERROR = -2147220667,
        
        EVMETIX_E_GPLS_WRONG_CONTENT_TYPE = -2147220666,
        
        /// <summary>
        /// Last members of the consecutive block, ending at -2147220661 for the PGC read error.
        /// </summary>
        EVMETIX_E_GPLS_NO_REPORT = -2147220665,
        
        EVMETIX_E_SERVICE_WRONG_CONTENT_TYPE = -2147220664,
        
        EVMETIX_E_SERVICE_NO_REPORT = -2147220663,
        
        EVMETIX_E_PGC_FILE_NOT_FOUND = -2147220662,
        
        EVMETIX_E_PGC_READ_ERROR = -2147220661,
        
        /// <summary>
        /// The only non-negative member, so a check for success can compare against zero.
        /// </summary>
        EVMETIX_S_OK = 0,
        
        /// <summary>
        /// This and the next two lie outside the consecutive block: they use the values of the
        /// standard COM out-of-memory, invalid-argument and unexpected-failure results, so those
        /// general failures map onto this enum as well.
        /// </summary>
        EVMETIX_E_OUTOFMEMORY = -2147024882,
        
        EVMETIX_E_INVALIDARG = -2147024809,
        
        /// <summary>
        /// Lowest of the three general codes; code that tests ranges of this enum must not assume
        /// all failures lie in the consecutive block.
        /// </summary>
        EVMETIX_E_UNEXPECTED = -2147418113,
    }
    
    /// <summary>
    /// Only two values, 0 and 1; they are passed to or from COM as plain integers, so renumbering
    /// would change their meaning on the other side.
    /// </summary>
    public enum BearerEnum {
        
        BEARER_USB = 0,
        
        BEARER_BLUETOOTH = 1,
    }
    
    /// <summary>
    /// Main interface for callback interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("35BAB93D-992E-4754-8E54-84FF0BDC3C4D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IDataHandler {
        
        /// <summary>
        /// Takes and returns a VARIANT, so any COM-compatible value can go in or out; the hidden
        /// and non-browsable flags only keep the member out of object browsers and IntelliSense, it
        /// stays callable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object handleRequest([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inData);
        
        /// <summary>
        /// Takes the pen ID as a BSTR; a managed null string is passed as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void commitRequest([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string penId);
        
        /// <summary>
        /// Same signature as commitRequest, with the pen ID passed the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void abortRequest([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string penId);
        
        /// <summary>
        /// Like handleRequest, both the argument and the result are VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object BeginUpload([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inData);
        
        /// <summary>
        /// Has no hidden flag, unlike AbortUpload, so it shows in browsers; it takes no arguments
        /// and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CompleteUpload();
        
        /// <summary>
        /// Takes no arguments, so it works on whatever state the COM object holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AbortUpload();
        
        /// <summary>
        /// Hidden like the request members; takes and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden | System.Runtime.InteropServices.TypeLibFuncFlags.FNonBrowsable))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Notify();
        
        /// <summary>
        /// Returns a bool marshaled by the interop layer from the COM result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool MissingPads();
        
        /// <summary>
        /// Takes no arguments and returns nothing; any result is only visible through the COM
        /// object's state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DownloadPads();
        
        /// <summary>
        /// Read-only: only a getter is declared, so setting it from managed code does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        int SyncNumber {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as a BSTR and converted to a managed string; it shares its name with the
        /// parameter of commitRequest and abortRequest.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        string penId {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as an interface pointer, which the runtime wraps so it can be used as
        /// ISubscribers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        ISubscribers Subscribers {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// DefaultMember makes Item the default member for late-bound callers, and IEnumerable lets
    /// managed code walk the collection with foreach.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2A16F27D-CDE5-4966-9C5A-7F6498821E0E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IOutbox : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch ID 0 is the COM default-member ID, matching the DefaultMember attribute on the
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// The timestamp is split into whole seconds and a milliseconds part, both as int; both
        /// must match the stored item for the lookup to find it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        OutboxItem GetItem([System.Runtime.InteropServices.In()] int timeStampSeconds, [System.Runtime.InteropServices.In()] int timeStampMilliSeconds);
        
        /// <summary>
        /// Takes no arguments; after it, any index passed to Item refers to whatever the COM side
        /// holds, if anything.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAllItems();
        
        /// <summary>
        /// Dispatch ID -4 is the COM new-enumerator ID; the custom marshaler turns the IEnumVARIANT
        /// the COM object returns into an IEnumerator, and new hides IEnumerable.GetEnumerator so
        /// foreach uses this member.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Each item exposes only two calls; both take no arguments and work on the item they are
    /// called on.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1DDDA12C-CD63-45B1-B454-432381589368")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IOutboxItem {
        
        /// <summary>
        /// The dispatch ID must match the type library, so it cannot be renumbered even though IDs
        /// 1 to 5 are not declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Process();
        
        /// <summary>
        /// Like Process, called on a single item with no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove();
    }

    /// <summary>
    /// Same collection pattern as IOutbox, with Item as the default member and an enumerator for
    /// foreach, but without GetItem or RemoveAllItems.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("684BC640-C529-4793-B88B-CC4CEE5150BC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IOutboxItems : System.Collections.IEnumerable {
        
        /// <summary>
        /// Returns a VARIANT that the caller must cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Same enumerator marshaling as IOutbox.GetEnumerator.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A third collection with the same default-member and enumerator pattern.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A3D9A06A-CD60-4023-A510-9310717EB2FF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IPageList : System.Collections.IEnumerable {
        
        /// <summary>
        /// Returns a VARIANT that the caller must cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Item([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Same enumerator marshaling as the other collections.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Here the GUID is a class ID: with ComImport and FCanCreate, new AddressShortcutsClass()
    /// makes the runtime create the COM object with that ID, and ClassInterfaceType.None means no
    /// extra class interface is exposed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("96B0FA36-2C48-4200-BCAE-7EBACC64AD42")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class AddressShortcutsClass : IAddressShortcuts, AddressShortcuts {
        /// <summary>
        /// extern with InternalCall means the call goes to the COM object through
        /// IAddressShortcuts; dispatch ID 3 matches that interface's Item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Item([System.Runtime.InteropServices.In()] int index);
    }
}
