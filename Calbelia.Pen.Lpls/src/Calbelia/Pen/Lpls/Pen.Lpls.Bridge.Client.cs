/*
 * Defines the shared vocabulary of the pen bridge: string identifiers for categories, services,
 * custom attributes and area types, the ErrorCode and PlatformId enums, and the interfaces that
 * expose controllers, pens, outboxes and settings. Failures travel as ErrorCode values.
 * Error.FromException turns a COM exception into one, and Error.GetDescription turns a code into
 * localized text through Resources.Table. Resources loads that table once, the first time the
 * class is used, and Close disposes it. PenType renders its name through the same table. The two
 * enumerators walk any collection that offers Count and an integer indexer, reading both live at
 * each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Calbelia.Resources;
using System.Reflection;

namespace Calbelia.Pen.Lpls
{
    /// <summary>
    /// Category names use a "prefix::name" form. CATEGORY_EVMETIX_NOTE has the same text as
    /// SERVICE_EVMETIX_NOTE, and CATEGORY_CALBELIA_FORM the same text as SERVICE_CALBELIA_FORM, so
    /// comparing these strings by value can't tell a category from a service.
    /// </summary>
    public class Categories
    {
        public const string CATEGORY_EVMETIX_NOTEPAD = "evmetix::notepad";
        public const string CATEGORY_EVMETIX_UNKNOWN = "evmetix::unknown";
        public const string CATEGORY_EVMETIX_NOTE = "evmetix::note";
        public const string CATEGORY_CALBELIA_FORM = "calbelia::form";
    }

    /// <summary>
    /// Service identifiers in the same "prefix::name" form. Because they are const, their text is
    /// copied into every assembly that uses them, so a changed value only takes effect in those
    /// assemblies after they are rebuilt.
    /// </summary>
    public class Services
    {
        public const string SERVICE_EVMETIX_EMAIL = "evmetix::e-mail";
        public const string SERVICE_EVMETIX_TASK = "evmetix::task";
        public const string SERVICE_EVMETIX_CALENDAR = "evmetix::calendar";
        public const string SERVICE_EVMETIX_NOTE = "evmetix::note";
        public const string SERVICE_EVMETIX_WORD = "evmetix::word";
        public const string SERVICE_EVMETIX_PRESENTATION = "evmetix::presentation";
        public const string SERVICE_EVMETIX_DRAWING = "evmetix::drawing";
        public const string SERVICE_EVMETIX_CUSTOM = "evmetix::custom";
        public const string SERVICE_3M_POST_IT = "3m::notes";
        public const string SERVICE_CALBELIA_TRAINING = "calbelia::training";
        public const string SERVICE_CALBELIA_FORM = "calbelia::form";
        public const string SERVICE_EVMETIX_UNKNOWN = "evmetix::unknown";
        public const string SERVICE_EVMETIX_NONE = "evmetix::none";
        public const string SERVICE_EVMETIX_NEW_BOOK = "evmetix::newbook";
    }

    /// <summary>
    /// Key names for custom attributes; as with the other constants, callers depend on the exact
    /// spelling.
    /// </summary>
    public class CustomAttributes
    {
        public const string CUSTOM_ATTRIBUTE_NAME_SERVICE = "service";
        public const string CUSTOM_ATTRIBUTE_NAME_PAGE_NUM = "page_num";
        public const string CUSTOM_ATTRIBUTE_NAME_LANGUAGE = "language";
    }

    /// <summary>
    /// Names of the area kinds; each is a plain lowercase word with no prefix, unlike the category
    /// and service strings.
    /// </summary>
    public class AreaTypes
    {
        public const string AREA_TYPE_PATTERN = "pattern";
        public const string AREA_TYPE_DRAWING = "drawing";
        public const string AREA_TYPE_TEXT = "text";
        public const string AREA_TYPE_SERVICE = "service";
        public const string AREA_TYPE_CHECKBOX = "checkbox";
        public const string AREA_TYPE_MAGICBOX = "magicbox";
        public const string AREA_TYPE_LOCAL_ACTION = "localaction";
    }

    /// <summary>
    /// Event arguments that carry one controller. The class is marked Serializable, but its field
    /// is typed as an interface, so serialization succeeds only when the actual controller object
    /// is itself serializable.
    /// </summary>
    [Serializable()]
    public class ControllerArgs : EventArgs
    {
        /// <summary>
        /// Stored exactly as passed in; a null controller is not rejected, and Controller then
        /// returns null.
        /// </summary>
        private IController m_controller;
        public ControllerArgs(IController controller)
        {
            m_controller = controller;
        }

        public IController Controller
        {
            get { return m_controller; }
        }
    }
}

namespace Calbelia.Pen.Lpls.DockingEngine
{
    /// <summary>
    /// Enumerates an IAddressShortcuts by position. It asks the collection for Count and the item
    /// at each step instead of taking a snapshot, so items added or removed during a loop change
    /// what later steps return.
    /// </summary>
    public class AddressShortcutEnumerator : IEnumerator
    {
        private IAddressShortcuts m_lplsObject;
        /// <summary>
        /// -1 puts the enumerator before the first item, so Current has no valid item until
        /// MoveNext has returned true.
        /// </summary>
        private int m_index = -1;

        #region Constructors

        public AddressShortcutEnumerator(IAddressShortcuts lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Reads the item at the current position on every access. Before the first MoveNext the
        /// index is -1, and after the last it equals Count; what the indexer does with those values
        /// is up to the collection.
        /// </summary>
        public object Current
        {
            get { return m_lplsObject[m_index]; }
        }

        /// <summary>
        /// Increments first, then compares. With Count 2 the index goes 0 (true), 1 (true), 2
        /// (false). Each further call keeps incrementing the index and keeps returning false.
        /// </summary>
        public bool MoveNext()
        {
            return (++m_index < m_lplsObject.Count);
        }

        /// <summary>
        /// Returns to the starting position before the first item, so the next MoveNext starts
        /// again at index 0.
        /// </summary>
        public void Reset()
        {
            m_index = -1;
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Walks an IPairedDevices in the same way as AddressShortcutEnumerator, reading Count and the
    /// indexer live. It is marked Serializable, yet its collection field is interface-typed, so it
    /// serializes only when that collection does.
    /// </summary>
    [Serializable()]
    public class PairedDeviceEnumerator : IEnumerator
    {
        private IPairedDevices m_lplsObject;
        private int m_index = -1;

        #region Constructors

        public PairedDeviceEnumerator(IPairedDevices lplsObject)
        {
            m_lplsObject = lplsObject;
        }

        #endregion Constructors

        #region Public Methods

        public object Current
        {
            get { return m_lplsObject[m_index]; }
        }

        public bool MoveNext()
        {
            return (++m_index < m_lplsObject.Count);
        }

        public void Reset()
        {
            m_index = -1;
        }

        #endregion Public Methods
    }

    /// <summary>
    /// A value type that wraps an int and offers three named instances. default(PenType) holds 0,
    /// which is the same value as Pro, not Unknown. The struct defines no == operator, so compare
    /// two instances with Equals or by casting them to Int32.
    /// </summary>
    [Serializable()]
    public struct PenType
    {
        #region Constructors

        public PenType(int value)
        {
            m_value = value;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Basic gives the "PenTypeBasic" string. Pro, Unknown and any other value fall through to
        /// "PenTypePro", so Unknown and out-of-range values display as Pro. The text is looked up
        /// for Configuration.CurrentUICulture.
        /// </summary>
        public override string ToString()
        {
            switch (m_value)
            {
                case PEN_TYPE_BASIC:
                    return Resources.Table.GetString("PenTypeBasic", Configuration.CurrentUICulture);

                case PEN_TYPE_PRO:
                default:
                    return Resources.Table.GetString("PenTypePro", Configuration.CurrentUICulture);
            }
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>
        /// The constants are private; outside code reads the number only through the explicit Int32
        /// conversion.
        /// </summary>
        private const Int32 PEN_TYPE_UNKNOWN = -1;
        private const Int32 PEN_TYPE_PRO = 0;
        private const Int32 PEN_TYPE_BASIC = 1;

        /// <summary>
        /// Static readonly instances built from the private constants. The public constructor still
        /// accepts any int, so values outside these three can exist.
        /// </summary>
        public static readonly PenType Unknown = new PenType(PEN_TYPE_UNKNOWN);
        public static readonly PenType Pro = new PenType(PEN_TYPE_PRO);
        public static readonly PenType Basic = new PenType(PEN_TYPE_BASIC);

        private Int32 m_value;

        #endregion Private Fields

        #region Type Operators

        /// <summary>
        /// One-way conversion to the underlying number, for example (Int32)PenType.Basic is 1.
        /// There is no conversion back, so rebuilding a PenType from a number goes through the
        /// constructor.
        /// </summary>
        public static explicit operator Int32 (PenType type)
        {
            return (type.m_value);
        }

        #endregion Type Operators
    }
}

namespace Calbelia.Pen.Lpls
{
    /// <summary>
    /// Static helpers that convert between success flags, exceptions, error codes and user-facing
    /// text.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Reduces a boolean to the two ends of the scale: true gives S_OK and false gives
        /// E_UNEXPECTED, so the cause of the failure is not kept.
        /// </summary>
        public static ErrorCode ToErrorCode(bool success)
        {
            return success ? ErrorCode.EVMETIX_S_OK : ErrorCode.EVMETIX_E_UNEXPECTED;
        }

        /// <summary>
        /// No exception is success; a COM failure carries its code in its HRESULT; anything else is
        /// unexpected.
        /// </summary>
        public static ErrorCode FromException(Exception e)
        {
            if (e == null)
                return ErrorCode.EVMETIX_S_OK;
            // ExternalException is the base class of COMException, so COM failures are caught
            // here. Casting its int ErrorCode to the enum keeps any value, including ones with no
            // declared member, and such values later reach the default branch of GetDescription.
            System.Runtime.InteropServices.ExternalException com = e as System.Runtime.InteropServices.ExternalException;
            if (com != null)
                return (ErrorCode)com.ErrorCode;
            return ErrorCode.EVMETIX_E_UNEXPECTED;
        }


        /// <summary>
        /// Maps each known code to a resource key in this assembly's table. S_OK gives an empty
        /// string, and any code without its own case is formatted into a generic template. The
        /// switch can hold only one case per number, which is why the alias members of ErrorCode
        /// share their base member's text. args is read only for SERVER_ERROR.
        /// </summary>
        public static string GetDescription(ErrorCode code, params object[] args)
        {
            // The shared table is read once here and used by every branch below.
            IResourceTable table = Resources.Table;
            switch (code)
            {
                case ErrorCode.EVMETIX_E_BAD_CONFIG:
                    return table.GetString("ErrorEvmetixBadConfig");
                case ErrorCode.EVMETIX_E_DISK_FULL:
                    return table.GetString("ErrorEvmetixDiskFull");
                case ErrorCode.EVMETIX_E_EPLS_MUST_RESET_BEFORE_ACTIVATE:
                    return table.GetString("ErrorEvmetixEplsMustReset");
                case ErrorCode.EVMETIX_E_EPLS_PATTERN_ALREADY_USED:
                    return table.GetString("ErrorEvmetixEplsPatternAlreadyUsed");
                case ErrorCode.EVMETIX_E_EPLS_PEN_NOT_ACTIVE:
                    return table.GetString("ErrorEvmetixEplsPenNotActive");
                case ErrorCode.EVMETIX_E_EPLS_PROVIDER_ACCESS_DENIED:
                    return table.GetString("ErrorEvmetixEplsProviderAccessDenied");
                case ErrorCode.EVMETIX_E_PEN_ACCESS_NOT_ALLOWED:
                    return table.GetString("ErrorEvmetixPenAccessNotAllowed");
                case ErrorCode.EVMETIX_E_GPLS_AUTHENTICATION_FAILED:
                    return table.GetString("ErrorEvmetixGplsAuthenticationFailed");
                case ErrorCode.EVMETIX_E_GPLS_BUSY:
                    return table.GetString("ErrorEvmetixGplsBusy");
                case ErrorCode.EVMETIX_E_GPLS_ENCRYPTION_FAILED:
                    return table.GetString("ErrorEvmetixGplsEncryptionFailed");
                case ErrorCode.EVMETIX_E_GPLS_EPLS_ONLY:
                    return table.GetString("ErrorEvmetixGplsEplsOnly");
                case ErrorCode.EVMETIX_E_GPLS_MALFORMED_RESPONSE:
                    return table.GetString("ErrorEvmetixGplsMalFormedResponse");
                case ErrorCode.EVMETIX_E_GPLS_PEN_LOCKED_ADMIN:
                    return table.GetString("ErrorEvmetixGplsPenLockedAdmin");
                case ErrorCode.EVMETIX_E_GPLS_PEN_LOCKED_USER:
                    return table.GetString("ErrorEvmetixGplsPenLockedUser");
                case ErrorCode.EVMETIX_E_GPLS_PEN_UNKNOWN:
                    return table.GetString("ErrorEvmetixGplsPenUnknown");
                case ErrorCode.EVMETIX_E_GPLS_SERVICE_INACTIVE:
                    return table.GetString("ErrorEvmetixGplsServiceInActive");
                case ErrorCode.EVMETIX_E_GPLS_SERVICE_LOCKED:
                    return table.GetString("ErrorEvmetixGplsServiceLocked");
                case ErrorCode.EVMETIX_E_GPLS_SERVICE_NOT_COMPATIBLE:
                    return table.GetString("ErrorEvmetixGplsServiceNotCompatible");
                case ErrorCode.EVMETIX_E_GPLS_SERVICE_NOT_FOUND:
                    return table.GetString("ErrorEvmetixGplsServiceNotFound");
                case ErrorCode.EVMETIX_E_INTERNET_CONNECTION_FAILED:
                    return table.GetString("ErrorEvmetixInternetConnectionFailed");
                case ErrorCode.EVMETIX_E_INTERNET_MALFORMED_RESPONSE:
                    return table.GetString("ErrorEvmetixInternetMalformedResponse");
                case ErrorCode.EVMETIX_E_INTERNET_NAME_NOT_RESOLVED:
                    return table.GetString("ErrorEvmetixInternetNameNotResolved");
                case ErrorCode.EVMETIX_E_INTERNET_TIMEOUT:
                    return table.GetString("ErrorEvmetixInternetTimeout");
                case ErrorCode.EVMETIX_E_INTERNET_UNEXPECTED_ERROR:
                    return table.GetString("ErrorEvmetixInternetUnexpected");
                case ErrorCode.EVMETIX_E_INVALIDARG:
                    return table.GetString("ErrorEvmetixInvalidArg");
                case ErrorCode.EVMETIX_E_NO_NETWORK:
                    return table.GetString("ErrorEvmetixNoNetwork");
                case ErrorCode.EVMETIX_E_NOT_ALLOWED:
                    return table.GetString("ErrorEvmetixNotAllowed");
                case ErrorCode.EVMETIX_E_OUTOFMEMORY:
                    return table.GetString("ErrorEvmetixOutOfMemory");
                case ErrorCode.EVMETIX_E_PEN_NOT_CONNECTED:
                    return table.GetString("ErrorEvmetixPenNotConnected");
                case ErrorCode.EVMETIX_E_PEN_VERSION:
                    return table.GetString("ErrorEvmetixPenVersion");
                case ErrorCode.EVMETIX_E_REDIRECTION_NOT_ENABLED:
                    return table.GetString("ErrorEvmetixRedirectionNotEnabled");
                case ErrorCode.EVMETIX_E_SERVER_ERROR:
                    // The only branch that uses args. The caller must pass at least one argument
                    // and put the number first, boxed as an int, because the cast unboxes it. For
                    // example, GetDescription(EVMETIX_E_SERVER_ERROR, 500) puts 500 into the
                    // template's placeholder.
                    return String.Format(table.GetString("ErrorEvmetixServerError"), (int)args[0]);
                case ErrorCode.EVMETIX_E_SERVICE_ABORT:
                    return table.GetString("ErrorEvmetixServiceAbort");
                case ErrorCode.EVMETIX_E_SERVICE_ABORT_CLICKED:
                    return table.GetString("ErrorEvmetixServiceAbortClicked");
                case ErrorCode.EVMETIX_E_SERVICE_CONNECTION_FAILED:
                    return table.GetString("ErrorEvmetixServiceConnectionFailed");
                case ErrorCode.EVMETIX_E_SERVICE_ENCRYPTION_FAILED:
                    return table.GetString("ErrorEvmetixServiceEncryptFailed");
                case ErrorCode.EVMETIX_E_SERVICE_MALFORMED_RESPONSE:
                    return table.GetString("ErrorEvmetixServiceMalformedResponse");
                case ErrorCode.EVMETIX_E_SERVICE_NAME_NOT_RESOLVED:
                    return table.GetString("ErrorEvmetixServiceNameNotResolved");
                case ErrorCode.EVMETIX_E_SERVICE_TIMEOUT:
                    return table.GetString("ErrorEvmetixServiceTimeout");
                case ErrorCode.EVMETIX_E_SERVICE_UNEXPECTED_ERROR:
                    return table.GetString("ErrorEvmetixServiceUnexpected");
                case ErrorCode.EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_AUTHENTICATE:
                    return table.GetString("ErrorEvmetixUnsupportInstruction");
                case ErrorCode.EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_CONFIRM:
                    return table.GetString("ErrorEvmetixUnsupportInstructionConfirm");
                case ErrorCode.EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_SHOWTEXT:
                    return table.GetString("ErrorEvmetixUnsupportShowText");
                case ErrorCode.EVMETIX_E_SHARE_VIOLATION:
                    return table.GetString("ErrorEvmetixShareViolation");
                case ErrorCode.EVMETIX_E_STROKE_STORAGE_VERSION_INVALID:
                    return table.GetString("ErrorEvmetixStrokeStorageVersion");
                case ErrorCode.EVMETIX_E_SYNC_ABORTED:
                    return table.GetString("ErrorEvmetixDownloadAborted");
                case ErrorCode.EVMETIX_E_SYNC_ALREADY_IN_PROGRESS:
                    return table.GetString("ErrorEvmetixSyncInProgress");
                case ErrorCode.EVMETIX_E_TEMPLATE_SERVICE_PACK_FILE_NOT_FOUND:
                    return table.GetString("ErrorEvmetixTemplateSPFileNotFound");
                case ErrorCode.EVMETIX_E_TEMPLATE_SERVICE_PACK_FORMAT:
                    return table.GetString("ErrorEvmetixTemplateSPFormat");
                case ErrorCode.EVMETIX_E_TEMPLATE_SERVICE_PACK_UNKNOWN:
                    return table.GetString("ErrorEvmetixTemplateSPUnknown");
                case ErrorCode.EVMETIX_E_TEMPLATE_SERVICE_PACK_VERSION:
                    return table.GetString("ErrorEvmetixTemplateSPVersion");
                case ErrorCode.EVMETIX_E_UNEXPECTED:
                    return table.GetString("ErrorEvmetixUnexpected");
                case ErrorCode.EVMETIX_E_PAD_NOT_FOUND:
                    return table.GetString("ErrorEvmetixPadNotFound");
                case ErrorCode.EVMETIX_E_ACCESS_DENIED:
                    return table.GetString("ErrorEvmetixAccessDenied");
                case ErrorCode.EVMETIX_E_GPLS_PEN_LOCKED:
                    return table.GetString("ErrorEvmetixGplsPenLocked");
                case ErrorCode.EVMETIX_E_GPLS_PEN_HAS_NO_SUBSCRIPTION:
                    return table.GetString("ErrorEvmetixGplsPenHasNoSubscription");
                case ErrorCode.EVMETIX_E_GPLS_HTTP_RESPONSE_ERROR:
                    return table.GetString("ErrorEvmetixGplsHttpResponseError");
                case ErrorCode.EVMETIX_E_GPLS_WRONG_CONTENT_TYPE:
                    return table.GetString("ErrorEvmetixGplsWrongContentType");
                case ErrorCode.EVMETIX_E_GPLS_NO_REPORT:
                    return table.GetString("ErrorEvmetixGplsNoReport");
                case ErrorCode.EVMETIX_E_SERVICE_HTTP_RESPONSE_ERROR:
                    return table.GetString("ErrorEvmetixServiceHttpResponseError");
                case ErrorCode.EVMETIX_E_SERVICE_WRONG_CONTENT_TYPE:
                    return table.GetString("ErrorEvmetixServiceWrongContentType");
                case ErrorCode.EVMETIX_E_SERVICE_NO_REPORT:
                    return table.GetString("ErrorEvmetixServiceNoReport");
                case ErrorCode.EVMETIX_E_GPLS_UNEXPECTED_ERROR:
                    return table.GetString("ErrorEvmetixGplsUnexpectedError");
                case ErrorCode.EVMETIX_E_NOSUCHPAGE:
                    return table.GetString("ErrorEvmetixNoSuchPage");
                case ErrorCode.EVMETIX_E_DISK_READ_ERROR:
                    return table.GetString("ErrorEvmetixDiskReadError");
                case ErrorCode.EVMETIX_E_DISK_WRITE_ERROR:
                    return table.GetString("ErrorEvmetixDiskWriteError");
                case ErrorCode.EVMETIX_E_EPLS_1X_ACTIVATION_SET:
                    return table.GetString("ErrorEvmetixEpls1XActivationSet");
                case ErrorCode.EVMETIX_E_EPLS_INCORRECT_ACTIVATION_KEY:
                    return table.GetString("ErrorEvmetixEplsIncorrectActivationKey");
                case ErrorCode.EVMETIX_E_EPLS_PNP_ACTIVATION_AUITHENTICATION_ERROR:
                    return table.GetString("ErrorEvmetixEplsPnpActivationAuthentificationError");
                case ErrorCode.EVMETIX_E_EPLS_PNP_ACTIVATION_ERROR:
                    return table.GetString("ErrorEvmetixEplsPnpActivationError");
                case ErrorCode.EVMETIX_E_EPLS_PNP_ACTIVATION_NOT_SUPPORTED:
                    return table.GetString("ErrorEvmetixEplsPnpActivationNotSupported");
                case ErrorCode.EVMETIX_E_EPLS_PNP_ACTIVATION_SESSION_TIMEOUT:
                    return table.GetString("ErrorEvmetixEplsPnpActivationSessionTimeout");
                case ErrorCode.EVMETIX_E_EPLS_PNP_ACTIVATION_XML_ERROR:
                    return table.GetString("ErrorEvmetixEplsPnpActivationXmlError");
                case ErrorCode.EVMETIX_E_GPLS_SUBSCRIPTION_LOCKED:
                    return table.GetString("ErrorEvmetixGplsSubscriptionLocked");
                case ErrorCode.EVMETIX_E_MALFORMED_RESPONSE:
                    return table.GetString("ErrorEvmetixMalformedResponse");
                case ErrorCode.EVMETIX_E_STROKE_STORAGE_NOT_FOUND:
                    return table.GetString("ErrorEvmetixStrokeStorageNotFound");
                // Success returns an empty string, not null, so callers can test the length to
                // decide whether there is anything to show.
                case ErrorCode.EVMETIX_S_OK:
                    return String.Empty;
                // Catches declared codes that have no case of their own, such as EVMETIX_E_ABORT,
                // NOSUCHAREA, PEN_TYPE_NOT_SET, the PGC codes and PEN_ACCESS_ALREADY_ALLOWED, as
                // well as undeclared numbers. Formatting the enum prints a member name when the
                // value has one, and the bare number otherwise.
                default:
                    return String.Format(table.GetString("ErrorAnotointernalCOMError"), code);
            }
        }
    }

    /// <summary>
    /// Keeps one resource table for the whole process. It is created in the static constructor and
    /// shared by Error, PenType and any other caller of Table.
    /// </summary>
    public class Resources
    {
        private static IResourceTable m_table;

        /// <summary>
        /// The runtime runs this once, before the first member of Resources is used.
        /// GetExecutingAssembly is the assembly that contains this code, so the strings come from
        /// this bridge's resources.
        /// </summary>
        static Resources()
        {
            m_table = ResourceTable.Get(Assembly.GetExecutingAssembly());
        }

        public static IResourceTable Table
        {
            get { return m_table; }
        }

        /// <summary>
        /// Disposes the shared table but leaves m_table pointing at it. Nothing in this class
        /// creates it again, so Table returns the same disposed instance after this call.
        /// </summary>
        public static void Close()
        {
            m_table.Dispose();
        }
    }

    /// <summary>
    /// Failure codes are negative and success is 0, following the HRESULT convention. That is why
    /// the ErrorCode of a COM exception can be cast straight to a member.
    /// </summary>
    public enum ErrorCode : int
    {
        EVMETIX_E_ABORT = -2147467260,
        EVMETIX_E_ACCESS_DENIED = -2147220682,
        EVMETIX_E_BAD_CONFIG = -2147220731,
        EVMETIX_E_DISK_FULL = -2147220733,
        EVMETIX_E_DISK_READ_ERROR = -2147220684,
        EVMETIX_E_DISK_WRITE_ERROR = -2147220683,
        EVMETIX_E_EPLS_1X_ACTIVATION_SET = -2147220668,
        EVMETIX_E_EPLS_INCORRECT_ACTIVATION_KEY = -2147220686,
        EVMETIX_E_EPLS_MUST_RESET_BEFORE_ACTIVATE = -2147220701,
        EVMETIX_E_EPLS_PATTERN_ALREADY_USED = -2147220700,
        EVMETIX_E_EPLS_PEN_NOT_ACTIVE = -2147220699,
        EVMETIX_E_EPLS_PNP_ACTIVATION_AUITHENTICATION_ERROR = -2147220670,
        EVMETIX_E_EPLS_PNP_ACTIVATION_ERROR = -2147220667,
        EVMETIX_E_EPLS_PNP_ACTIVATION_NOT_SUPPORTED = -2147220672,
        EVMETIX_E_EPLS_PNP_ACTIVATION_SESSION_TIMEOUT = -2147220671,
        EVMETIX_E_EPLS_PNP_ACTIVATION_XML_ERROR = -2147220669,
        EVMETIX_E_EPLS_PROVIDER_ACCESS_DENIED = -2147220698,
        EVMETIX_E_GPLS_AUTHENTICATION_FAILED = -2147220710,
        EVMETIX_E_GPLS_BUSY = -2147220711,
        EVMETIX_E_GPLS_ENCRYPTION_FAILED = -2147220713,
        EVMETIX_E_GPLS_EPLS_ONLY = -2147220697,
        EVMETIX_E_GPLS_HTTP_RESPONSE_ERROR = -2147220678,
        EVMETIX_E_GPLS_MALFORMED_RESPONSE = -2147220709,
        EVMETIX_E_GPLS_NO_REPORT = -2147220665,
        EVMETIX_E_GPLS_PEN_HAS_NO_SUBSCRIPTION = -2147220676,
        EVMETIX_E_GPLS_PEN_LOCKED = -2147220680,
        EVMETIX_E_GPLS_PEN_LOCKED_ADMIN = -2147220688,
        EVMETIX_E_GPLS_PEN_LOCKED_USER = -2147220714,
        EVMETIX_E_GPLS_PEN_UNKNOWN = -2147220696,
        EVMETIX_E_GPLS_SERVICE_INACTIVE = -2147220707,
        EVMETIX_E_GPLS_SERVICE_LOCKED = -2147220708,
        EVMETIX_E_GPLS_SERVICE_NOT_COMPATIBLE = -2147220712,
        EVMETIX_E_GPLS_SERVICE_NOT_FOUND = -2147220715,
        EVMETIX_E_GPLS_SUBSCRIPTION_LOCKED = -2147220677,
        EVMETIX_E_GPLS_UNEXPECTED_ERROR = -2147220674,
        EVMETIX_E_GPLS_WRONG_CONTENT_TYPE = -2147220666,
        EVMETIX_E_INTERNET_CONNECTION_FAILED = -2147220719,
        EVMETIX_E_INTERNET_MALFORMED_RESPONSE = -2147220716,
        EVMETIX_E_INTERNET_NAME_NOT_RESOLVED = -2147220718,
        EVMETIX_E_INTERNET_TIMEOUT = -2147220717,
        EVMETIX_E_INTERNET_UNEXPECTED_ERROR = -2147220720,
        EVMETIX_E_INVALIDARG = -2147024809,
        EVMETIX_E_MALFORMED_RESPONSE = -2147220681,
        EVMETIX_E_NO_NETWORK = -2147220730,
        EVMETIX_E_NOSUCHAREA = -2147220658,
        EVMETIX_E_NOSUCHPAGE = -2147220673,
        EVMETIX_E_NOT_ALLOWED = -2147220724,
        EVMETIX_E_OUTOFMEMORY = -2147024882,
        EVMETIX_E_PAD_NOT_FOUND = -2147220679,
        EVMETIX_E_PEN_ACCESS_ALREADY_ALLOWED = -2147220659,
        EVMETIX_E_PEN_ACCESS_NOT_ALLOWED = -2147220694,
        EVMETIX_E_PEN_NOT_CONNECTED = -2147220735,
        EVMETIX_E_PEN_TYPE_NOT_SET = -2147220660,
        EVMETIX_E_PEN_VERSION = -2147220721,
        EVMETIX_E_PGC_FILE_NOT_FOUND = -2147220662,
        EVMETIX_E_PGC_READ_ERROR = -2147220661,
        EVMETIX_E_REDIRECTION_NOT_ENABLED = -2147220687,
        EVMETIX_E_SERVER_ERROR = -2147220729,
        EVMETIX_E_SERVICE_ABORT = -2147220702,
        EVMETIX_E_SERVICE_ABORT_CLICKED = -2147220695,
        EVMETIX_E_SERVICE_CONNECTION_FAILED = -2147220706,
        EVMETIX_E_SERVICE_ENCRYPTION_FAILED = -2147220692,
        EVMETIX_E_SERVICE_HTTP_RESPONSE_ERROR = -2147220675,
        EVMETIX_E_SERVICE_MALFORMED_RESPONSE = -2147220703,
        EVMETIX_E_SERVICE_NAME_NOT_RESOLVED = -2147220704,
        EVMETIX_E_SERVICE_NO_REPORT = -2147220663,
        EVMETIX_E_SERVICE_TIMEOUT = -2147220705,
        EVMETIX_E_SERVICE_UNEXPECTED_ERROR = -2147220693,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_AUTHENTICATE = -2147220691,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_CONFIRM = -2147220690,
        EVMETIX_E_SERVICE_UNSUPPORTED_INSTRUCTION_SHOWTEXT = -2147220689,
        EVMETIX_E_SERVICE_WRONG_CONTENT_TYPE = -2147220664,
        EVMETIX_E_SHARE_VIOLATION = -2147220732,
        EVMETIX_E_STROKE_STORAGE_NOT_FOUND = -2147220685,
        EVMETIX_E_STROKE_STORAGE_VERSION_INVALID = -2147220722,
        EVMETIX_E_SYNC_ABORTED = -2147220734,
        EVMETIX_E_SYNC_ALREADY_IN_PROGRESS = -2147220723,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FILE_NOT_FOUND = -2147220726,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_FORMAT = -2147220727,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_UNKNOWN = -2147220725,
        EVMETIX_E_TEMPLATE_SERVICE_PACK_VERSION = -2147220728,
        EVMETIX_E_UNEXPECTED = -2147418113,
        /// <summary>
        /// Zero is also default(ErrorCode), so an ErrorCode field that was never set reads as
        /// success.
        /// </summary>
        EVMETIX_S_OK = 0,

        // The names the device engine's callers use for the codes above.
        Success = EVMETIX_S_OK,
        /// <summary>
        /// Each alias has the same number as its target, so the runtime cannot tell them apart.
        /// ToString on such a value may return any one of the names that share it.
        /// </summary>
        Succeed = EVMETIX_S_OK,
        SynchOk = EVMETIX_S_OK,
        NoError = EVMETIX_S_OK,
        /// <summary>
        /// PenNotConnect and InactivePen are the same value, so code cannot distinguish the two
        /// conditions. The same holds for the three names that map to EVMETIX_E_PAD_NOT_FOUND.
        /// </summary>
        PenNotConnect = EVMETIX_E_PEN_NOT_CONNECTED,
        InactivePen = EVMETIX_E_PEN_NOT_CONNECTED,
        PenLocked = EVMETIX_E_PEN_ACCESS_NOT_ALLOWED,
        ParameterNotFound = EVMETIX_E_NOSUCHPAGE,
        e_NoPad = EVMETIX_E_PAD_NOT_FOUND,
        PlPlsSyncUserNoBook = EVMETIX_E_PAD_NOT_FOUND,
        OUTDATEDPAD = EVMETIX_E_PAD_NOT_FOUND
    }

    /// <summary>
    /// The root object for one platform. It hands out the pen manager, the PGC handler, the paper
    /// manager and the stroke storage. It is disposable and raises Disposing and Disposed so that
    /// holders can drop their references.
    /// </summary>
    public interface IController : IDisposable
    {
        event EventHandler Disposing;
        event EventHandler Disposed;
        PlatformId PlatformId { get; }
        Calbelia.Pen.Lpls.DockingEngine.IPenManager PenManager { get; }
        Calbelia.Pen.Lpls.DockingEngine.IPgcHandler PgcHandler { get; }
        Calbelia.Pen.Lpls.PaperApi.IPaperManager PaperManager { get; }
        Calbelia.Pen.Lpls.StorageApi.IStrokeStorage StrokeStorage { get; }
        void RegisterForShutDown(Calbelia.Diagnostics.ProcessShutDown processShutDown);
    }

    /// <summary>
    /// Revision numbers 1 to 4 rise in declaration order, and 0 means unknown, which is also
    /// default(PlatformId).
    /// </summary>
    public enum PlatformId : int
    {
        Unknown = 0,
        R30 = 1,
        R40 = 2,
        R41 = 3,
        R42 = 4,

        // The names callers use: the revisions, the R3 (Lpls30) platform, and the Lorretro (R4.2)
        // platform, which also handles PGC files.
        None = Unknown,
        /// <summary>
        /// These aliases share values with the revision members, so comparisons cannot separate,
        /// for example, Stream from OpenPen or Lpls30 from R3.
        /// </summary>
        R3 = R30,
        R4 = R40,
        Lpls30 = R30,
        LPLS30 = R30,
        WindowsLpls30 = R30,
        Lpls30DependentCode = R30,
        Lpls41 = R41,
        Lorretro = R42,
        Stream = R42,
        OpenPen = R42,
        MagellanPgcFile = R42
    }
}

namespace Calbelia.Pen.Lpls.DockingEngine
{
    /// <summary>
    /// Explicit 0 and 1 values keep the numbers fixed if members are reordered.
    /// </summary>
    public enum ApplicationTypes : int
    {
        BOX_APPLICATION = 0,
        SDK_APPLICATION = 1
    }

    /// <summary>
    /// Fixed numbers for the two transports, 0 for USB and 1 for Bluetooth.
    /// </summary>
    public enum BearerEnum : int
    {
        BEARER_USB = 0,
        BEARER_BLUETOOTH = 1
    }

    /// <summary>
    /// One contact entry. Every field can be set, so implementations decide whether and when
    /// changes are stored.
    /// </summary>
    public interface IAddressShortcut
    {
        string Name { get; set; }
        string Email { get; set; }
        string CellPhone { get; set; }
        string Fax { get; set; }
    }

    /// <summary>
    /// Count and the indexer are all that AddressShortcutEnumerator uses; valid indexes run from 0
    /// to Count - 1.
    /// </summary>
    public interface IAddressShortcuts : IEnumerable
    {
        int Count { get; }
        IAddressShortcut this[int index] { get; }
    }

    /// <summary>
    /// Battery figures as whole numbers, with each remaining time split into separate hour and
    /// minute parts.
    /// </summary>
    public interface IBatteryStatus
    {
        int RemainingCapacity { get; }
        int RemainingWritingHours { get; }
        int RemainingWritingMinutes { get; }
        int RemainingIdleHours { get; }
        int RemainingIdleMinutes { get; }
        int BatteryMin { get; }
        int BatteryMax { get; }
    }

    /// <summary>
    /// Passes untyped object payloads in and out, so the concrete types are agreed between the
    /// implementer and its callers rather than checked by the compiler.
    /// </summary>
    public interface IDataHandler
    {
        int SyncNumber { get; }
        string PenId { get; }
        ISubscribers Subscribers { get; }

        void HandlePgc(object inData);
        object HandleRequest(object inData);
        void CommitRequest(string penId);
        void AbortRequest(string penId);
        object BeginUpload(object inData);
        void CompleteUpload();
        void AbortUpload();
        void Notify();
        bool MissingPads();
        void DownloadPads();
    }

    /// <summary>
    /// Read-only description of a server entry, including its URLs, version and flags for
    /// plug-and-play support and SSL.
    /// </summary>
    public interface IEplsInfo
    {
        string Name { get; }
        string Id { get; }
        string SoapInterfaceUrl { get; }
        bool SupportsPnP { get; }
        bool UsesSSL { get; }
        string Version { get; }
        string HostUrl { get; }
    }

    /// <summary>
    /// Holds a primary and a secondary account for each of the two service groups, plus a settable
    /// Priority.
    /// </summary>
    public interface IIspSettings
    {
        IIspSettingsAccount OpenServicesPrimary { get; }
        IIspSettingsAccount OpenServicesSecondary { get; }
        IIspSettingsAccount StandardizedServicesPrimary { get; }
        IIspSettingsAccount StandardizedServicesSecondary { get; }
        IspSettingsPriority Priority { get; set; }
    }

    /// <summary>
    /// Dial-up and network account settings; every member can be both read and written.
    /// </summary>
    public interface IIspSettingsAccount
    {
        string UserName { get; set; }
        string Password { get; set; }
        string DnsPrimary { get; set; }
        string DnsSecondary { get; set; }
        string Proxy { get; set; }
        string DefaultIpAddress { get; set; }
        IspSettingsAuthentication Authentication { get; set; }
        string DialString { get; set; }
        string Apn { get; set; }
        bool Isdn { get; set; }
    }

    /// <summary>
    /// Usage reported as used and total pairs, for both parameters and strokes.
    /// </summary>
    public interface IMemoryStatus
    {
        int ParametersUsed { get; }
        int ParametersTotal { get; }
        int StrokesUsed { get; }
        int StrokesTotal { get; }
    }

    /// <summary>
    /// Joins ITransactions with indexed access to queued items. GetItem finds an item by a
    /// timestamp given in two parts, seconds and milliseconds.
    /// </summary>
    public interface IOutbox : ITransactions, IEnumerable
    {
        int Count { get; }
        IOutboxItem this[int index] { get; }
        int FreeOutboxItems { get; }
        int TotalOutboxItems { get; }
        IOutboxItem GetItem(int timeStampSeconds, int timeStampMilliSeconds);
        void RemoveAllItems();
    }

    /// <summary>
    /// Items can form a tree through Parent and Children. Error holds an ErrorCode, which
    /// Error.GetDescription turns into display text.
    /// </summary>
    public interface IOutboxItem
    {
        string PageAddress { get; }
        int PidgetId { get; }
        OutboxItemStatus Status { get; }
        string Url { get; }
        string Message { get; }
        ErrorCode Error { get; }
        bool Visited { get; set; }
        DateTime Timestamp { get; }
        string ServiceName { get; }
        bool IsNetworkService { get; }
        IOutboxItem Parent { get; }
        IOutboxItems Children { get; }
        OutboxItemType Type { get; }
        void Process();
        void Remove();
    }

    /// <summary>
    /// The child collection of an outbox item, with the same Count and indexer shape as the other
    /// collections here.
    /// </summary>
    public interface IOutboxItems : IEnumerable
    {
        int Count { get; }
        IOutboxItem this[int index] { get; }
    }
}
