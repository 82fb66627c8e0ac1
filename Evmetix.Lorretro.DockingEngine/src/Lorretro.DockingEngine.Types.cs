namespace Evmetix.Lorretro.DockingEngine {
    /// <summary>
    /// Status codes stored as signed 32-bit integers. Among the named members, only EVMETIX_S_OK is
    /// not negative, so a sign test separates it from every listed error code.
    /// </summary>
    public enum __MIDL___MIDL_itf_DockingEngine_0000_0001 : int {
        /// <summary>
        /// The values in this block rise by one but have gaps. For example, no member holds
        /// -2147220734, which falls between this member and the next. Casting such an integer to
        /// this enum still succeeds, but Enum.IsDefined returns false and ToString prints the bare
        /// number.
        /// </summary>
        EVMETIX_E_PEN_NOT_CONNECTED = -2147220735,
        EVMETIX_E_DISK_FULL = -2147220733,
        EVMETIX_E_SHARE_VIOLATION = -2147220732,
        EVMETIX_E_NO_NETWORK = -2147220730,
        EVMETIX_E_SERVER_ERROR = -2147220729,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FORMAT = -2147220727,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FILE_NOT_FOUND = -2147220726,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_UNKNOWN = -2147220725,
        EVMETIX_E_NOT_ALLOWED = -2147220724,
        EVMETIX_E_SYNC_ALREADY_IN_PROGRESS = -2147220723,
        EVMETIX_E_STROKE_STORAGE_VERSION_INVALID = -2147220722,
        EVMETIX_E_PEN_VERSION = -2147220721,
        EVMETIX_E_INTERNET_UNEXPECTED_ERROR = -2147220720,
        EVMETIX_E_INTERNET_CONNECTION_FAILED = -2147220719,
        EVMETIX_E_INTERNET_NAME_NOT_RESOLVED = -2147220718,
        EVMETIX_E_INTERNET_TIMEOUT = -2147220717,
        EVMETIX_E_INTERNET_MALFORMED_RESPONSE = -2147220716,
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
        EVMETIX_E_EPLS_MUST_RESET_BEFORE_ACTIVATE = -2147220701,
        EVMETIX_E_EPLS_PATTERN_ALREADY_USED = -2147220700,
        EVMETIX_E_EPLS_PEN_NOT_ACTIVE = -2147220699,
        EVMETIX_E_EPLS_PROVIDER_ACCESS_DENIED = -2147220698,
        EVMETIX_E_GPLS_EPLS_ONLY = -2147220697,
        EVMETIX_E_GPLS_PEN_UNKNOWN = -2147220696,
        EVMETIX_E_PEN_ACCESS_NOT_ALLOWED = -2147220694,
        EVMETIX_E_SERVICE_UNEXPECTED_ERROR = -2147220693,
        EVMETIX_E_SERVICE_ENCRYPTION_FAILED = -2147220692,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_AUTHENTICATE = -2147220691,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_CONFIRM = -2147220690,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_SHOWTEXT = -2147220689,
        EVMETIX_E_GPLS_PEN_LOCKED_ADMIN = -2147220688,
        EVMETIX_E_REDIRECTION_NOT_ENABLED = -2147220687,
        EVMETIX_E_EPLS_INCORRECT_ACTIVATION_KEY = -2147220686,
        EVMETIX_E_STROKE_STORAGE_NOT_FOUND = -2147220685,
        EVMETIX_E_DISK_READ_ERROR = -2147220684,
        EVMETIX_E_DISK_WRITE_ERROR = -2147220683,
        EVMETIX_E_ACCESS_DENIED = -2147220682,
        EVMETIX_E_GPLS_PEN_LOCKED = -2147220680,
        EVMETIX_E_GPLS_HTTP_RESPONSE_ERROR = -2147220678,
        EVMETIX_E_GPLS_SUBSCRIPTION_LOCKED = -2147220677,
        EVMETIX_E_GPLS_PEN_HAS_NO_SUBSCRIPTION = -2147220676,
        EVMETIX_E_SERVICE_HTTP_RESPONSE_ERROR = -2147220675,
        EVMETIX_E_GPLS_UNEXPECTED_ERROR = -2147220674,
        EVMETIX_E_NOSUCHPAGE = -2147220673,
        EVMETIX_E_EPLS_PNP_ACTIVATION_NOT_SUPPORTED = -2147220672,
        EVMETIX_E_EPLS_PNP_ACTIVATION_SESSION_TIMEOUT = -2147220671,
        EVMETIX_E_EPLS_PNP_ACTIVATION_AUITHENTICATION_ERROR = -2147220670,
        EVMETIX_E_EPLS_PNP_ACTIVATION_XML_ERROR = -2147220669,
        EVMETIX_E_EPLS_PNP_ACTIVATION_ERROR = -2147220667,
        EVMETIX_E_GPLS_WRONG_CONTENT_TYPE = -2147220666,
        EVMETIX_E_GPLS_NO_REPORT = -2147220665,
        EVMETIX_E_SERVICE_WRONG_CONTENT_TYPE = -2147220664,
        EVMETIX_E_SERVICE_NO_REPORT = -2147220663,
        EVMETIX_E_PGC_FILE_NOT_FOUND = -2147220662,
        EVMETIX_E_PGC_READ_ERROR = -2147220661,
        EVMETIX_E_PEN_ACCESS_ALREADY_ALLOWED = -2147220659,
        EVMETIX_E_NOSUCHAREA = -2147220658,
        /// <summary>
        /// Zero is the default value of any field or new instance of this enum, so an uninitialised
        /// status reads as this success member rather than as an error.
        /// </summary>
        EVMETIX_S_OK = 0,
        /// <summary>
        /// The last four codes lie below the -2147220735 to -2147220658 range used by the members
        /// above. A range check written for that block will not catch them, so compare against
        /// these members by name.
        /// </summary>
        EVMETIX_E_OUTOFMEMORY = -2147024882,
        EVMETIX_E_INVALIDARG = -2147024809,
        EVMETIX_E_UNEXPECTED = -2147418113,
        EVMETIX_E_ABORT = -2147467260,
    }
    /// <summary>
    /// Four states with explicit values 0 to 3. MMI_PEN_CONTROLLED is 0, so an unset field of this
    /// type reads as that state and not as MMI_SENDING.
    /// </summary>
    public enum __MIDL___MIDL_itf_DockingEngine_0000_0002 : int {
        MMI_PEN_CONTROLLED = 0,
        MMI_SENDING = 1,
        MMI_SUCCEEDED = 2,
        MMI_FAILED = 3,
    }
    /// <summary>
    /// Two connection kinds. BEARER_USB is 0, so an unset field of this type reads as USB even when
    /// no bearer was chosen.
    /// </summary>
    public enum __MIDL___MIDL_itf_DockingEngine_0000_0003 : int {
        BEARER_USB = 0,
        BEARER_BLUETOOTH = 1,
    }
    /// <summary>
    /// PEN_TYPE_PRO is 0, so an unset field of this type reads as the pro type rather than the
    /// basic one.
    /// </summary>
    public enum __MIDL___MIDL_itf_DockingEngine_0000_0004 : int {
        PEN_TYPE_PRO = 0,
        PEN_TYPE_BASIC = 1,
    }
    /// <summary>
    /// BOX_APPLICATION is 0, so it is the default value; only an explicit assignment yields
    /// SDK_APPLICATION.
    /// </summary>
    public enum __MIDL___MIDL_itf_DockingEngine_0258_0001 : int {
        BOX_APPLICATION = 0,
        SDK_APPLICATION = 1,
    }
}
