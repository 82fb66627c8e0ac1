/*
 * Gives static, typed access to the product's per-user settings and to the paths and versions of
 * its companion programs. The static constructor builds one registry manager rooted at
 * HKEY_CURRENT_USER\Software\ plus the current product id, and one ProcessRegistration on the same
 * root. Every later member reads or writes through those two shared fields, so nothing here works
 * until the constructor has run. Constants supplies the relative value names. The nested classes
 * group typed get/set pairs by subkey and pass a default used when nothing is stored. The outer
 * class also registers program executables, checks whether they are present, and reads file
 * versions from disk.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Microsoft.Win32;
using System.Text;
using Calbelia.Core;
using Calbelia.Diagnostics.Log;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.IO;
using Calbelia.Profile;

namespace Calbelia.Pen
{
    /// <summary>
    /// Every member except ProcessPaths is static, so callers use the class name and never need an
    /// instance to read or write a setting.
    /// </summary>
    public class Configuration
    {
        #region Constructors
        /// <summary>
        /// Runs once, before the first static member is used. Log is created first so the catch
        /// blocks in later getters have somewhere to write. Both registry-backed objects get the
        /// same ProductRootKey, so settings and process paths share one root key.
        /// </summary>
        static Configuration()
        {
            Log = new Diagnostics.Log.Log();

            Settings.Initialize();
            // ProductRootKey is evaluated here only once. Everything the manager stores lives
            // under the current user's hive, so each Windows user has separate values.
            m_productSettings = new ApplicationRegistryManager(Registry.CurrentUser, ProductRootKey);
            m_processRegistration = new ProcessRegistration(ProductRootKey);
        }
        #endregion

        /// <summary>
        /// Each key is a group prefix ending in a backslash joined to a value name, for example
        /// Paths\ + DocumentsDir gives Paths\DocumentsDir. The registry manager takes these strings
        /// relative to the product root.
        /// </summary>
        public class Constants
        {
            #region Constants
            public const string Paths = @"Paths\";
            public const string DocumentsDir = Paths + "DocumentsDir";

            public const string OrganizerPath = Paths + "OrganizerPath";
            public const string OpenFilePath = Paths + "OpenFilePath";
            public const string EditorPath = Paths + "EditorPath";
            public const string TextConverterPath = Paths + "TextConverterPath";
            public const string PenSettingsPath = Paths + "PenSettingsPath";
            public const string AutoLaunchPath = Paths + "AutoLaunchPath";
            public const string TrayIconPath = Paths + "TrayIconPath";
            /// <summary>
            /// The stored value name is FormProcessorPath even though the constant is called
            /// LfpaPath. Existing data is found by the string, not the identifier, so changing the
            /// string would orphan stored paths.
            /// </summary>
            public const string LfpaPath = Paths + "FormProcessorPath";

            public const string Settings = @"Settings\";
            public const string Version = Settings + "Version";
            public const string VersionSuffix = Settings + "VersionSuffix";
            public const string Culture = Settings + "Culture";
            public const string Brand = Settings + "Brand";
            public const string BatteryFull = Settings + "BatteryFull";
            public const string BatteryHigh = Settings + "BatteryHigh";
            public const string BatteryLow = Settings + "BatteryLow";
            public const string Stamp = Settings + "Stamp";
            public const string DisablePageLocking = Settings + "DisablePageLocking";
            public const string AttachDebugger = Settings + "AttachDebugger";
            /// <summary>
            /// The product id text is appended with no separator in between. Any separator must
            /// therefore already end the LocalCurrentUserDataDirectory value. The result is
            /// recomputed on every access.
            /// </summary>
            public static string DefaultLocalApplicationDataDir
            {
                get
                {
                    return Core.Environment.LocalCurrentUserDataDirectory + ProductId.Current.ToString();
                }
            }

            /// <summary>
            /// Combines the user's My Documents folder with the localized folder name from
            /// Resources.MyIoDocuments, so the default changes with the resource language.
            /// </summary>
            public static string DefaultDocumentsDir
            {
                get
                {
                    // Always ends with a directory separator, so file names can be appended directly.
                    return $"{System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)}{Path.DirectorySeparatorChar}{Resources.MyIoDocuments}{Path.DirectorySeparatorChar}";
                }
            }

            public const string PenSettings = @"PenSettings\";
            public const string DisplayEnterpriseTabs = PenSettings + "DisplayEnterpriseTabs";

            public const string SoftwareConfiguration = @"SoftwareConfiguration\";
            public const string SoftwareConfigurationShortcuts = SoftwareConfiguration + @"Shortcuts\";

            public const string PageEditor = @"PageEditor\";
            public const string CommentFont = PageEditor + "CommentFont";

            /// <summary>
            /// Created once and shared. The CommentFont getter returns this same instance whenever
            /// no usable value is stored, so callers all receive one object.
            /// </summary>
            public static readonly Font DefaultCommentFont = new Font(FontFamily.GenericSansSerif, 18);

            public const string CommentColor = PageEditor + "CommentColor";
            public static readonly Color DefaultCommentColor = Color.Black;

            public const string LineColor = PageEditor + "LineColor";
            /// <summary>
            /// Default for each of the sixteen custom line colour slots read by
            /// PageEditor.CustomLineColor.
            /// </summary>
            public const int DefaultLineColor = 16777215;

            public const string LineWidth = PageEditor + "LineWidth";
            public const string PageSize = PageEditor + "PageSize";
            public const string ShowWarningMessageBeforeSavingEditedDocument = PageEditor + "ShowWarningMessageBeforeSavingEditedDocument";
            public const string AllowEditedFileUpdatePath = PageEditor + "AllowEditedFileUpdate";
            /// <summary>
            /// Prefix of the sixteen numbered slots below, 0 through 15. Each slot is its own value
            /// under the PageEditor\CustomLineColor subkey rather than one packed value.
            /// </summary>
            public const string CustomLineColor = PageEditor + @"CustomLineColor\";
            public const string CustomLineColor0 = PageEditor + @"CustomLineColor\0";
            public const string CustomLineColor1 = PageEditor + @"CustomLineColor\1";
            public const string CustomLineColor2 = PageEditor + @"CustomLineColor\2";
            public const string CustomLineColor3 = PageEditor + @"CustomLineColor\3";
            public const string CustomLineColor4 = PageEditor + @"CustomLineColor\4";
            public const string CustomLineColor5 = PageEditor + @"CustomLineColor\5";
            public const string CustomLineColor6 = PageEditor + @"CustomLineColor\6";
            public const string CustomLineColor7 = PageEditor + @"CustomLineColor\7";
            public const string CustomLineColor8 = PageEditor + @"CustomLineColor\8";
            public const string CustomLineColor9 = PageEditor + @"CustomLineColor\9";
            public const string CustomLineColor10 = PageEditor + @"CustomLineColor\10";
            public const string CustomLineColor11 = PageEditor + @"CustomLineColor\11";
            public const string CustomLineColor12 = PageEditor + @"CustomLineColor\12";
            public const string CustomLineColor13 = PageEditor + @"CustomLineColor\13";
            public const string CustomLineColor14 = PageEditor + @"CustomLineColor\14";
            public const string CustomLineColor15 = PageEditor + @"CustomLineColor\15";

            public const string Export = @"Export\";
            public const string ImageResolution = Export + "ImageResolution";
            public const string ImageFormat = Export + "ImageFormat";
            public const string ExportAsText = Export + "ExportAsText";

            public const string FirstLaunchWizard = @"FirstLaunchWizard\";
            public const string LaunchIoOrganizer = FirstLaunchWizard + "LaunchIoOrganizer";

            public const string Organizer = @"Organizer\";
            /// <summary>
            /// The constant's name differs from the value name it stores, FileNaming.
            /// Organizer.FileNaming builds the same key string inline.
            /// </summary>
            public const string UngroupFileNaming = Organizer + "FileNaming";
            public const string ViewAllFolders = Organizer + "ViewAllFolders";
            public const string ShowFilmStripInEditMode = Organizer + "ShowFilmStripInEditMode";
            public const string ShowRecentDownloadWarningMessage = Organizer + "ShowRecentDownloadWarningMessage";
            public const string FilmStripVisible = Organizer + "FilmStripVisible";
            public const string TwoPage = Organizer + "TwoPage";
            public const string AskMeWhereToGroup = Organizer + "AskMeWhereToGroup";
            public const string DocumentCacheSize = Organizer + "DocumentCacheSize";
            public const string ShowFirstUseHelp = Organizer + "ShowFirstUseHelp";

            /// <summary>
            /// These names have no trailing backslash and are not subkey paths. They are passed to
            /// Core.Environment.LdmGetDouble and LdmSetDouble, not to the product registry manager.
            /// </summary>
            public const string LdmPen = "LGT_Pen_";
            public const string LdmActivitySum = LdmPen + "Activity_Sum";
            public const string LdmDownloadSum = LdmPen + "Download_Sum";
            public const string LdmDownloadTime = LdmPen + "Download_Time";
            public const string LdmInstallationTime = LdmPen + "Installation_Time";
            public const string LdmDocumentSum = LdmPen + "Document_Sum";

            /// <summary>
            /// Used only by IOLocalGUID, which reads and writes it through the manager's ClassRoot
            /// rather than the per-user product root.
            /// </summary>
            public const string LocalGuid = @"Calbelia.Pen.IOLocalGUID\CLSID";

            public const string HelpFileName = "io.chm";
            public const string LfpaFileName = "Pen.Form.LfpaLauncher.exe";
            public const string OrganizerFileName = "Pen.Organizer.exe";
            public const string OpenFileFileName = "Pen.OpenFile.exe";
            public const string EditorFileName = "Pen.Editor.exe";
            public const string TextConverterFileName = "Pen.TextConverter.exe";
            public const string PenSettingsFileName = "Pen.Settings.exe";
            public const string TrayIconFileName = "Pen.TrayIcon.exe";
            public const string AutoLaunchFileName = "Pen.AutoLaunch.exe";
            public const string LplsHostFileName = "Pen.LplsHost.exe";
            /// <summary>
            /// Returned unchanged by the PaperInkMoreUrl property below. The download location
            /// under it is likewise exposed by CalbeliaDownloads.
            /// </summary>
            public const string PaperInkMoreUrl = "http://www.vendor-io.example/paper_ink_more";
            public const string CalbeliaDownloads = "http://www.vendor.example/io2update/";

            /// <summary>
            /// This is a regular expression, not a literal. The escaped dots match only dots, and
            /// \d+ accepts any number, so both the DataApplication30 and DataApplication42 ProgIds
            /// match it.
            /// </summary>
            public const string LplsDataApplicationProgIdPattern = @"Calbelia\.Pen\.LplsHost4\.DataApplication\d+\.1";
            public const string LplsDataReceiverProgIdPattern = @"Calbelia\.Pen\.LplsHost4\.DataReceiver\d+\.1";
            public const string LplsDataApplication30ProgId = "Calbelia.Pen.LplsHost4.DataApplication30.1";
            public const string LplsDataApplication42ProgId = "Calbelia.Pen.LplsHost4.DataApplication42.1";
            public const string LplsDataReceiver42ProgId = "Calbelia.Pen.LplsHost4.DataReceiver42.1";
            public const string OrganizerProgId = "Calbelia.Pen.Organizer.2";


            #endregion
        }
        /// <summary>
        /// Each shortcut is one string value whose value name is the alias, all under the
        /// SoftwareConfiguration\Shortcuts subkey.
        /// </summary>
        public class SoftwareConfiguration
        {
            /// <summary>
            /// Get all shortcuts
            /// </summary>
            public static string[] Shortcuts
            {
                get
                {
                    // Returns the aliases, which are the value names, not their data. Pass each
                    // one to GetShortcut to read what it maps to.
                    return m_productSettings.GetValueNames(Constants.SoftwareConfigurationShortcuts);
                }
            }
            /// <summary>
            /// Retrieve the registry shortcut entry.
            /// </summary>

            public static string GetShortcut(string original)
            {
                // The default passed is null, so a missing alias gives null rather than an empty
                // string.
                return m_productSettings.GetString(Constants.SoftwareConfigurationShortcuts + original, null);
            }
            /// <summary>
            /// Add a new shortcut entry based on the argument.
            /// </summary>
            public static void AddShortcut(string alias, string data)
            {
                // The alias is the value name, so adding an alias that already exists overwrites
                // its previous data.
                m_productSettings.SetString(Constants.SoftwareConfigurationShortcuts + alias, data);
            }
            /// <summary>
            /// Remove a the shortcut entry.
            /// </summary>
            public static void RemoveShortcut(string alias)
            {
                m_productSettings.RemoveValue(Constants.SoftwareConfigurationShortcuts + alias);
            }
            /// <summary>
            /// Remove all the shortcut entries.
            /// </summary>
            public static void RemoveAllShortcuts()
            {
                // The names are read into an array first and then removed one at a time. Only
                // RemoveValue is called, so the Shortcuts subkey itself stays in place.
                string[] shortcut = m_productSettings.GetValueNames(Constants.SoftwareConfigurationShortcuts);
                foreach (string key in shortcut)
                {
                    m_productSettings.RemoveValue(Constants.SoftwareConfigurationShortcuts + key);
                }
            }
        }
        /// <summary>
        /// Comment font and colour are stored as BinaryFormatter byte blobs. The remaining page
        /// editor settings are plain integers or booleans.
        /// </summary>
        public class PageEditor
        {
            /// <summary>
            /// Limits what reading a stored blob may instantiate to Font, Color, FontStyle and
            /// GraphicsUnit. Any other type raises SerializationException, which the getters catch,
            /// log and answer with their default.
            /// </summary>
            private sealed class SettingsBinder : SerializationBinder
            {
                public override Type BindToType(string assemblyName, string typeName)
                {
                    // Passing false makes an unresolvable name return null instead of throwing.
                    // Null matches none of the allowed types, so it reaches the exception below
                    // with the type name in its message.
                    Type type = Type.GetType(typeName + ", " + assemblyName, false);
                    // FontStyle and GraphicsUnit are accepted alongside Font because a serialized
                    // Font records its style and unit as members of those types.
                    if (type == typeof(Font) || type == typeof(Color) || type == typeof(FontStyle) || type == typeof(GraphicsUnit))
                    {
                        return type;
                    }
                    throw new SerializationException("Unexpected type in stored setting: " + typeName);
                }
            }

            /// <summary>
            /// Default page editor Comment font. 
            /// </summary>
            public static Font CommentFont
            {
                get
                {
                    // The setter stores a byte array through SetObject, and this cast expects the
                    // same shape back.
                    byte[] buffer = (byte[])m_productSettings.GetObject(Constants.CommentFont, null);
                    // When nothing is stored, the shared default is returned without creating a
                    // formatter.
                    if (buffer == null)
                    {
                        return Constants.DefaultCommentFont;
                    }
                    else
                    {
                        try
                        {
                            MemoryStream stream = new MemoryStream(buffer);
                            BinaryFormatter formatter = new BinaryFormatter();
                            // The binder is attached only when reading. Serializing in the setter
                            // writes the object as given and needs no binder.
                            formatter.Binder = new SettingsBinder();
                            return (Font)formatter.Deserialize(stream);
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                        return Constants.DefaultCommentFont;
                    }
                }
                set
                {
                    try
                    {
                        MemoryStream stream = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();
                        // If serialization or the registry write fails, the error is logged and
                        // the previously stored value is left as it was.
                        formatter.Serialize(stream, value);
                        m_productSettings.SetObject(Constants.CommentFont, stream.GetBuffer());
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                    }
                }
            }
            /// <summary>
            /// Uses the same blob scheme as CommentFont, with Color.Black as the fallback for a
            /// missing or unreadable value.
            /// </summary>
            public static Color CommentColor
            {
                get
                {
                    byte[] buffer = (byte[])m_productSettings.GetObject(Constants.CommentColor, null);
                    if (buffer == null)
                    {
                        return Constants.DefaultCommentColor;
                    }
                    else
                    {
                        try
                        {
                            MemoryStream stream = new MemoryStream(buffer);
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new SettingsBinder();
                            // Color is a struct, so the deserialized object is unboxed here. A
                            // different stored type would throw and be caught below.
                            return (Color)formatter.Deserialize(stream);
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                        return Constants.DefaultCommentColor;
                    }
                }
                set
                {
                    try
                    {
                        MemoryStream stream = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, value);
                        m_productSettings.SetObject(Constants.CommentColor, stream.GetBuffer());
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                    }
                }
            }
            /// <summary>
            /// A stored width is returned as is, with no range applied. The default is 1 when
            /// nothing is stored.
            /// </summary>
            public static int LineWidth
            {
                get
                {
                    return m_productSettings.GetInteger(Constants.LineWidth, 1);
                }
                set { m_productSettings.SetInteger(Constants.LineWidth, value); }
            }
            public static int LineColor
            {
                get
                {
                    // The default is taken from the Evmetix pen colour as an ARGB int, so it is used
                    // only until a value is saved.
                    return m_productSettings.GetInteger(Constants.LineColor, Evmetix.Colors.PenBlue.ToArgb());
                }
                set { m_productSettings.SetInteger(Constants.LineColor, value); }
            }
            /// <summary>
            /// Builds a new 16-element array on every read, one entry per registry slot 0 through
            /// 15, each defaulting to DefaultLineColor. Editing the returned array changes nothing
            /// until it is assigned back.
            /// </summary>
            public static int[] CustomLineColor
            {
                get
                {
                    int[] colors = new int[16];
                    colors[0] = m_productSettings.GetInteger(Constants.CustomLineColor0, Constants.DefaultLineColor);
                    colors[1] = m_productSettings.GetInteger(Constants.CustomLineColor1, Constants.DefaultLineColor);
                    colors[2] = m_productSettings.GetInteger(Constants.CustomLineColor2, Constants.DefaultLineColor);
                    colors[3] = m_productSettings.GetInteger(Constants.CustomLineColor3, Constants.DefaultLineColor);
                    colors[4] = m_productSettings.GetInteger(Constants.CustomLineColor4, Constants.DefaultLineColor);
                    colors[5] = m_productSettings.GetInteger(Constants.CustomLineColor5, Constants.DefaultLineColor);
                    colors[6] = m_productSettings.GetInteger(Constants.CustomLineColor6, Constants.DefaultLineColor);
                    colors[7] = m_productSettings.GetInteger(Constants.CustomLineColor7, Constants.DefaultLineColor);
                    colors[8] = m_productSettings.GetInteger(Constants.CustomLineColor8, Constants.DefaultLineColor);
                    colors[9] = m_productSettings.GetInteger(Constants.CustomLineColor9, Constants.DefaultLineColor);
                    colors[10] = m_productSettings.GetInteger(Constants.CustomLineColor10, Constants.DefaultLineColor);
                    colors[11] = m_productSettings.GetInteger(Constants.CustomLineColor11, Constants.DefaultLineColor);
                    colors[12] = m_productSettings.GetInteger(Constants.CustomLineColor12, Constants.DefaultLineColor);
                    colors[13] = m_productSettings.GetInteger(Constants.CustomLineColor13, Constants.DefaultLineColor);
                    colors[14] = m_productSettings.GetInteger(Constants.CustomLineColor14, Constants.DefaultLineColor);
                    colors[15] = m_productSettings.GetInteger(Constants.CustomLineColor15, Constants.DefaultLineColor);
                    return colors;
                }
                // Writes entries 0 to 15 in order, one SetInteger each, and ignores anything past
                // index 15. A shorter array throws IndexOutOfRangeException after the earlier
                // slots are already written.
                set
                {
                    m_productSettings.SetInteger(Constants.CustomLineColor0, value[0]);
                    m_productSettings.SetInteger(Constants.CustomLineColor1, value[1]);
                    m_productSettings.SetInteger(Constants.CustomLineColor2, value[2]);
                    m_productSettings.SetInteger(Constants.CustomLineColor3, value[3]);
                    m_productSettings.SetInteger(Constants.CustomLineColor4, value[4]);
                    m_productSettings.SetInteger(Constants.CustomLineColor5, value[5]);
                    m_productSettings.SetInteger(Constants.CustomLineColor6, value[6]);
                    m_productSettings.SetInteger(Constants.CustomLineColor7, value[7]);
                    m_productSettings.SetInteger(Constants.CustomLineColor8, value[8]);
                    m_productSettings.SetInteger(Constants.CustomLineColor9, value[9]);
                    m_productSettings.SetInteger(Constants.CustomLineColor10, value[10]);
                    m_productSettings.SetInteger(Constants.CustomLineColor11, value[11]);
                    m_productSettings.SetInteger(Constants.CustomLineColor12, value[12]);
                    m_productSettings.SetInteger(Constants.CustomLineColor13, value[13]);
                    m_productSettings.SetInteger(Constants.CustomLineColor14, value[14]);
                    m_productSettings.SetInteger(Constants.CustomLineColor15, value[15]);
                }
            }
            public static int PageSize
            {
                get
                {
                    // Letter is the starting default. The printer probe below may replace it, but
                    // only as a default: a stored PageSize value still wins. Example: with nothing
                    // stored and the printer's default paper kind defined in Editor.PageSize, that
                    // kind is returned. With an undefined kind, an invalid printer or an
                    // exception, Letter is returned.
                    int value = (int)Editor.PageSize.Letter;
                    try
                    {
                        // A new PrinterSettings describes the system default printer. Any
                        // exception raised while querying it is logged below, and Letter is kept.
                        System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                        if ((ps.IsValid == true) && (Enum.IsDefined(typeof(Editor.PageSize),
                                                                   (int)ps.DefaultPageSettings.PaperSize.Kind)))
                            // The value of ps.DefaultPageSettings.PaperSize.Kind may not be always found in
                            // the value of Editor.PageSize. Thus, the checking code is added for the unknown
                            // paper kind. 
                        {
                            value = (int)ps.DefaultPageSettings.PaperSize.Kind;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }

                    // The printer is probed before this read, so the probe runs on every get, even
                    // when a value is already stored.
                    return m_productSettings.GetInteger(Constants.PageSize, value);
                }
                set { m_productSettings.SetInteger(Constants.PageSize, value); }
            }
            /// <summary>
            /// Defaults to true, so the warning is shown until it is explicitly turned off.
            /// </summary>
            public static bool ShowWarningMessageBeforeSavingEditedDocument
            {
                get { return m_productSettings.GetBoolean(Constants.ShowWarningMessageBeforeSavingEditedDocument, true); }
                set { m_productSettings.SetBoolean(Constants.ShowWarningMessageBeforeSavingEditedDocument, value); }
            }

            /// <summary>
            /// The constant's name ends in Path, but it stores this boolean under
            /// PageEditor\AllowEditedFileUpdate. The default is false.
            /// </summary>
            public static bool AllowEditedFileUpdate
            {
                get { return m_productSettings.GetBoolean(Constants.AllowEditedFileUpdatePath, false); }
                set { m_productSettings.SetBoolean(Constants.AllowEditedFileUpdatePath, value); }
            }
        }
        /// <summary>
        /// Each key is built inline as Organizer\ plus the property name. That produces the same
        /// strings as the matching Constants entries, so either form reaches the same value.
        /// </summary>
        public class Organizer
        {

            public static int FileNaming
            {
                get
                {
                    // When no value is stored, the default is the DocNameAndPageNum naming mode,
                    // stored and returned as its integer value.
                    return m_productSettings.GetInteger(Constants.Organizer + "FileNaming",
                                                        (int)Calbelia.Pen.Organizer.FileNamingMode.DocNameAndPageNum);
                }
                set
                {
                    m_productSettings.SetInteger(Constants.Organizer + "FileNaming", value);
                }
            }


            public static bool ViewAllFolders
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "ViewAllFolders", false);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "ViewAllFolders", value);
                }
            }
            public static bool ShowFilmStripInEditMode
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "ShowFilmStripInEditMode", true);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "ShowFilmStripInEditMode", value);
                }
            }
            public static bool FilmStripVisible
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "FilmStripVisible", false);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "FilmStripVisible", value);
                }
            }
            public static bool TwoPage
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "TwoPage", true);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "TwoPage", value);
                }
            }
            public static bool AskMeWhereToGroup
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "AskMeWhereToGroup", true);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "AskMeWhereToGroup", value);
                }
            }
            public static int DocumentCacheSize
            {
                get
                {
                    // No bounds are applied when reading or writing. Whatever integer is stored,
                    // including zero or a negative number, is returned, and the default is 10.
                    return m_productSettings.GetInteger(Constants.Organizer + "DocumentCacheSize", 10);
                }
                set
                {
                    m_productSettings.SetInteger(Constants.Organizer + "DocumentCacheSize", value);
                }
            }

            public static bool ShowFirstUseHelp
            {
                get
                {
                    return m_productSettings.GetBoolean(Constants.Organizer + "ShowFirstUseHelp", true);
                }
                set
                {
                    m_productSettings.SetBoolean(Constants.Organizer + "ShowFirstUseHelp", value);
                }
            }
        }

        /// <summary>
        /// These properties go through the public ProductSettings property rather than the field.
        /// Both refer to the same manager.
        /// </summary>
        public class Export
        {
            public static Calbelia.Pen.Export.ImageResolutionEnum ImageResolution
            {
                // The stored integer is cast to the enum without a range check, so a number the
                // enum does not define comes back as an undefined enum value.
                get { return (Calbelia.Pen.Export.ImageResolutionEnum)ProductSettings.GetInteger(Constants.Export + "ImageResolution", (int)Calbelia.Pen.Export.ImageResolutionEnum.Resolution100); }
                set { ProductSettings.SetInteger(Constants.Export + "ImageResolution", (int)value); }
            }

            public static Calbelia.Pen.Export.ImageExportFormats ImageFormat
            {
                get { return (Calbelia.Pen.Export.ImageExportFormats)ProductSettings.GetInteger(Constants.Export + "ImageFormat", (int)Calbelia.Pen.Export.ImageExportFormats.Jpeg); }
                set { ProductSettings.SetInteger(Constants.Export + "ImageFormat", (int)value); }
            }

            public static bool ExportAsText
            {
                get { return ProductSettings.GetBoolean(Constants.Export + "ExportAsText", true); }
                set { ProductSettings.SetBoolean(Constants.Export + "ExportAsText", value); }
            }
        }

        /// <summary>
        /// Enterprise tabs are shown by default, and the flag lives under the PenSettings subkey.
        /// </summary>
        public class EnterpriseServices
        {
            public static bool DisplayEnterpriseTabs
            {
                get { return m_productSettings.GetBoolean(Constants.DisplayEnterpriseTabs, true); }
                set { m_productSettings.SetBoolean(Constants.DisplayEnterpriseTabs, value); }
            }
        }
        // HelpTopic html file name for Internet Services
        public const string InternetServicesHelpTopicHtmlFileName = @"/html/internet_and_net_serv_ov.htm";
        // HelpTopic html file name for Network Options
        public const string NbosHelpTopicHtmlFileName = @"/html/configuring_nbos.htm";
        // HelpTopic html file name for File Settings
        public const string UpdatePenFilesInSubfolderHelpTopicHtmlFileName = @"/html/config_file_settings.htm";
        // HelpTopic html file name for IoTags
        public const string IoTagsHelpTopicHtmlFileName = @"/html/iotags_overview.htm";
        // HelpTopic html file name for Shortcut
        public const string ShortcutHelpTopicHtmlFileName = @"/html/config_shortcut_settings.htm";
        // HelpTopic html file name for First Use
        public const string ShowFirstUseHelpTopicHtmlFileName = @"/html/first_use_overview.htm";

        /// <summary>
        /// Assigned in the static constructor. Every catch block in this class writes caught
        /// exceptions here instead of rethrowing them.
        /// </summary>
        [NonSerialized]
        private static Diagnostics.Log.Log Log;

        /// <summary>
        /// The culture name is stored as text and defaults to en. CurrentUICulture, SampleFileDir
        /// and HelpFilePath all derive from it.
        /// </summary>
        protected static string Culture
        {
            get
            {
                return m_productSettings.GetString(Constants.Culture, "en");
            }
        }
        public static System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                // A new CultureInfo is built on each access. A stored name that .NET does not
                // recognize makes this constructor throw CultureNotFoundException.
                return new System.Globalization.CultureInfo(Culture);
            }
        }
        /// <summary>
        /// Only the calling thread changes. Threads already running, or started elsewhere, keep
        /// their own UI culture, so each thread that loads localized resources must call this.
        /// </summary>
        public static void SetCurrentUICulture()
        {
            Thread.CurrentThread.CurrentUICulture = Configuration.CurrentUICulture;
        }
        /// <summary>
        /// Read-only. An empty string is returned when no brand is stored.
        /// </summary>
        public static string Brand
        {
            get
            {
                return m_productSettings.GetString(Constants.Brand, string.Empty);
            }
        }
        /// <summary>
        /// The BatteryFull, BatteryHigh and BatteryLow thresholds are read-only here, with defaults
        /// of 98, 66 and 33 when nothing is stored.
        /// </summary>
        public static int BatteryFull
        {
            get
            {
                return m_productSettings.GetInteger(Constants.BatteryFull, 98);
            }
        }
        public static int BatteryHigh
        {
            get
            {
                return m_productSettings.GetInteger(Constants.BatteryHigh, 66);
            }
        }
        public static int BatteryLow
        {
            get
            {
                return m_productSettings.GetInteger(Constants.BatteryLow, 33);
            }
        }
        public static string Stamp
        {
            get
            {
                // With no stored Stamp, the default is the current local time as month-day-year
                // and 24-hour hours, minutes and seconds. Month and day are not zero-padded. The
                // quoted separators keep - and : literal in any culture. The default is recomputed
                // on each call, so successive reads can differ.
                return m_productSettings.GetString(Constants.Stamp, System.DateTime.Now.ToString("M'-'d'-'yyyy HH':'mm':'ss"));
            }
        }
        /// <summary>
        /// Defaults to false and is stored under the Settings subkey.
        /// </summary>
        public static bool DisablePageLocking
        {
            get
            {
                return m_productSettings.GetBoolean(Constants.DisablePageLocking, false);
            }
            set
            {
                m_productSettings.SetBoolean(Constants.DisablePageLocking, value);
            }
        }

        /// <summary>
        /// Whether a program started with Calbelia.Diagnostics.AttachDebugger offers to attach a
        /// debugger; off unless Settings\AttachDebugger is set.
        /// </summary>
        public static bool AttachDebugger
        {
            get
            {
                return m_productSettings.GetBoolean(Constants.AttachDebugger, false);
            }
        }

        /// <summary>
        /// Records the installed product version under Settings\Version (called by the installer).
        /// </summary>
        public static void RegisterVersion()
        {
            // The value comes from ProductId.ProductVersion through the Version property and is
            // written as a string, replacing any value already stored.
            m_productSettings.SetString(Constants.Version, Version);
        }

        /// <summary>
        /// Removes the version recorded by RegisterVersion; nothing happens when none is stored.
        /// </summary>
        public static void UnregisterVersion()
        {
            if (m_productSettings.Contains(Constants.Version))
            {
                m_productSettings.RemoveValue(Constants.Version);
            }
        }

        /// <summary>
        /// Read-only here and true when the value is absent, so the organizer launch stays enabled
        /// unless it is stored as false.
        /// </summary>
        public static bool LaunchIoOrganizer
        {
            get
            {
                return m_productSettings.GetBoolean(Constants.LaunchIoOrganizer, true);
            }
        }

        public static bool LfpaIsAvailable
        {
            get
            {
                // LfpaPath is evaluated twice, once for the null check and once for File.Exists,
                // so ProcessRegistration is queried twice per read.
                return (LfpaPath != null) && File.Exists(LfpaPath);
            }
        }

        public static string PhalVersion
        {
            get
            {
                // Starts empty so that any failure below returns an empty string instead of
                // throwing. FileVersion can itself be null for a file without version information.
                string version = string.Empty;

                try
                {
                    // The relative path is appended with no separator in between, so
                    // CommonProgramFilesDirectory must end with one. A missing file makes
                    // GetVersionInfo throw, and that is logged.
                    string exe = Core.Environment.CommonProgramFilesDirectory + @"Calbelia\Pen\Phal\Service\LPhal.exe";
                    FileVersionInfo translationFileVersionInfo = FileVersionInfo.GetVersionInfo(exe);
                    version = translationFileVersionInfo.FileVersion;
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }

                return version;
            }
        }

        public static string DriverVersion
        {
            get
            {
                string version = string.Empty;

                try
                {
                    // Prefers the copy in the system drivers directory. The common program files
                    // copy is used only when the first is absent, and it is not checked, so a
                    // missing fallback throws, is logged and gives an empty string.
                    string sys = Core.Environment.DriversDirectory + @"LPhalUsb.sys";
                    if (!File.Exists(sys))
                    {
                        sys = Core.Environment.CommonProgramFilesDirectory + @"Calbelia\Pen\Phal\Driver\LPhalUsb.sys";
                    }

                    FileVersionInfo translationFileVersionInfo = FileVersionInfo.GetVersionInfo(sys);
                    version = translationFileVersionInfo.FileVersion;
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }

                return version;
            }
        }

        /// <summary>
        /// These counters read 0.0 when unset. Reads and writes go through Core.Environment with
        /// the LGT_Pen_ names rather than through the product registry manager.
        /// </summary>
        public static double LdmDownloadSum
        {
            get
            {
                return Core.Environment.LdmGetDouble(Constants.LdmDownloadSum, 0.0D);
            }
            set
            {
                Core.Environment.LdmSetDouble(Constants.LdmDownloadSum, value);
            }
        }
        public static double LdmActivitySum
        {
            get
            {
                return Core.Environment.LdmGetDouble(Constants.LdmActivitySum, 0.0D);
            }
            set
            {
                Core.Environment.LdmSetDouble(Constants.LdmActivitySum, value);
            }
        }
        public static double LdmDownloadTime
        {
            get
            {
                return Core.Environment.LdmGetDouble(Constants.LdmDownloadTime, 0.0D);
            }
            set
            {
                Core.Environment.LdmSetDouble(Constants.LdmDownloadTime, value);
            }
        }
        public static double LdmInstallationTime
        {
            get
            {
                return Core.Environment.LdmGetDouble(Constants.LdmInstallationTime, 0.0D);
            }
            set
            {
                Core.Environment.LdmSetDouble(Constants.LdmInstallationTime, value);
            }
        }
        public static double LdmDocumentSum
        {
            get
            {
                return Core.Environment.LdmGetDouble(Constants.LdmDocumentSum, 0.0D);
            }
            set
            {
                Core.Environment.LdmSetDouble(Constants.LdmDocumentSum, value);
            }
        }

        /// <summary>
        /// Assigned only by the static constructor and readonly afterwards, so every accessor in
        /// every nested class shares this one manager.
        /// </summary>
        private static readonly ApplicationRegistryManager m_productSettings;
        public static ApplicationRegistryManager ProductSettings
        {
            get
            {
                return m_productSettings;
            }
        }
        private static string ProductRootKey
        {
            // The product id's text is appended after Software\, so a product id that prints as X
            // gives Software\X.
            get { return @"Software\" + ProductId.Current; }
        }

        /// <summary>
        /// Created on first demand. An absent or empty value makes the getter generate a GUID,
        /// store it through the setter and return it, so later reads return that same string.
        /// </summary>
        public static string IOLocalGUID
        {
            get
            {
                string guid = m_productSettings.ClassRoot.GetString(Constants.LocalGuid, string.Empty);
                if (guid.Length != 0)
                {
                    return guid;
                }
                else
                {
                    // The assignment calls the setter and then yields the new string.
                    // Guid.ToString() gives the hyphenated 32-hex-digit form.
                    return IOLocalGUID = Guid.NewGuid().ToString();
                }
            }
            set
            {
                m_productSettings.ClassRoot.SetString(Constants.LocalGuid, value);
            }
        }
        public static string ProductDir
        {
            get
            {
                return ProductId.InstallationDirectory;
            }
        }
        /// <summary>
        /// Path.Combine joins the installation directory and the culture name, so culture en gives
        /// the en subfolder of the installation directory.
        /// </summary>
        public static string SampleFileDir
        {
            get
            {
                return Path.Combine(ProductDir, Culture);
            }
        }
        public static string HelpFilePath
        {
            get
            {
                // Passes the installation directory, the help file name and a CultureInfo built
                // from Culture. An unrecognized culture name throws while that CultureInfo is
                // being built.
                return FileServices.GetFilePathWithFallBack(ProductDir, Constants.HelpFileName, new System.Globalization.CultureInfo(Culture));
            }
        }

        /// <summary>
        /// This is an instance property, unlike the static members around it, so reading it needs a
        /// Configuration object. It exposes the paths held by the shared process registration.
        /// </summary>
        public string[] ProcessPaths
        {
            get
            {
                return m_processRegistration.ProcessPaths;
            }
        }

        /// <summary>
        /// Overwrites any stored documents directory with the default under My Documents, passing
        /// it through the setter below.
        /// </summary>
        public static void InitializeDocumentsDir()
        {
            DocumentsDir = Constants.DefaultDocumentsDir;
        }
        public static string DocumentsDir
        {
            get
            {
                // Both the stored value and the default pass through PathServices.ForceDirectory
                // on every read. The setter applies it as well before storing.
                return PathServices.ForceDirectory(m_productSettings.GetString(Constants.DocumentsDir, Constants.DefaultDocumentsDir));
            }
            set
            {
                m_productSettings.SetString(Constants.DocumentsDir, PathServices.ForceDirectory(value));
            }
        }

        /// <summary>
        /// The local application data path for the current user.
        /// </summary>
        public static string LocalApplicationData
        {
            get
            {
                // Not stored in the registry: computed on each read from the current user's local
                // data directory and the product id.
                return Constants.DefaultLocalApplicationDataDir;
            }
        }

        public static string OrganizerPath
        {
            get
            {
                // Each program path property asks the process registration for the value under its
                // Paths\ key, passing the program's fixed file name as the second argument.
                return m_processRegistration.GetProcessPath(Constants.OrganizerPath, Constants.OrganizerFileName);
            }
        }
        public static string OpenFilePath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.OpenFilePath, Constants.OpenFileFileName);
            }
        }
        public static string OrganizerFileName
        {
            get
            {
                return Constants.OrganizerFileName;
            }
        }

        public static string EditorPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.EditorPath, Constants.EditorFileName);
            }
        }
        public static string EditorFileName
        {
            get
            {
                return Constants.EditorFileName;
            }
        }

        public static string TextConverterPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.TextConverterPath, Constants.TextConverterFileName);
            }
        }
        public static string TextConverterFileName
        {
            get
            {
                return Constants.TextConverterFileName;
            }
        }

        public static string PenSettingsPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.PenSettingsPath, Constants.PenSettingsFileName);
            }
        }
        public static string AutoLaunchPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.AutoLaunchPath, Constants.AutoLaunchFileName);
            }
        }

        public static string TrayIconPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.TrayIconPath, Constants.TrayIconFileName);
            }
        }
        public static string LplsHostFileName
        {
            get
            {
                return Constants.LplsHostFileName;
            }
        }

        public static string LfpaPath
        {
            get
            {
                return m_processRegistration.GetProcessPath(Constants.LfpaPath, Constants.LfpaFileName);
            }
        }

        public static string PaperInkMoreUrl
        {
            get
            {
                return Constants.PaperInkMoreUrl;
            }
        }
        public static string CalbeliaDownloads
        {
            get
            {
                return Constants.CalbeliaDownloads;
            }
        }

        public static bool MatchLplsDataApplicationProgId(string progId)
        {
            // Matching is case-insensitive and unanchored. A ProgId in lower case still matches,
            // and a null progId makes Regex.IsMatch throw ArgumentNullException.
            return Regex.IsMatch(progId, Constants.LplsDataApplicationProgIdPattern, RegexOptions.IgnoreCase);
        }

        public static bool MatchLplsDataReceiverProgId(string progId)
        {
            return Regex.IsMatch(progId, Constants.LplsDataReceiverProgIdPattern, RegexOptions.IgnoreCase);
        }
        public static string[] LplsNotificationProgIds
        {
            get
            {
                // A new array is returned on every call, with two DataApplication ProgIds and one
                // DataReceiver ProgId, in that order.
                return new string[] { Constants.LplsDataApplication30ProgId, Constants.LplsDataApplication42ProgId, Constants.LplsDataReceiver42ProgId };
            }
        }
        public static string OrganizerProgId
        {
            get
            {
                return Constants.OrganizerProgId;
            }
        }

        public static string Version
        {
            get
            {
                return ProductId.ProductVersion;
            }
        }

        public static string FullVersion
        {
            get
            {
                // When a suffix is stored, the version and the suffix are passed as the first and
                // second arguments of the localized FullVersionFormat resource string. With no
                // suffix, the plain version is returned.
                string versionSuffix = m_productSettings.GetString(Constants.VersionSuffix, string.Empty);
                if (versionSuffix.Length != 0)
                {
                    return string.Format(Resources.Base.GetString("FullVersionFormat"), Configuration.Version, versionSuffix);
                }
                else
                {
                    return Version;
                }
            }
        }

        /// <summary>
        /// Set once by the static constructor. Every Register, Unregister and program-path member
        /// goes through this object.
        /// </summary>
        private static ProcessRegistration m_processRegistration;
        public static string RegisterOrganizer(string location, bool installTime)
        {
            // installTime is passed to ProcessRegistration unchanged. The location is returned so
            // the caller gets back exactly what was registered.
            m_processRegistration.Register(Constants.OrganizerPath, location, installTime);
            return location;
        }
        public static string RegisterOrganizer(bool installTime)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
            // GetEntryAssembly returns null when the process was started from unmanaged code. This
            // overload then registers nothing and returns null.
            if (assembly == null)
                return null;
            return RegisterOrganizer(assembly.Location, installTime);
        }
        public static void UnregisterOrganizer(bool installTime)
        {
            m_processRegistration.Unregister(Constants.OrganizerPath, installTime);
        }
        public static bool OrganizerPresent
        {
            get
            {
                // OrganizerPath is resolved through ProcessRegistration and then checked on disk,
                // so a registered but deleted executable reports false.
                return File.Exists(Configuration.OrganizerPath);
            }
        }

        public static string RegisterOpenFile(string location, bool installTime)
        {
            m_processRegistration.Register(Constants.OpenFilePath, location, installTime);
            return location;
        }
        public static string RegisterOpenFile(bool installTime)
        {
            // Registers the executable that started the current process, so this overload
            // registers whichever program calls it.
            return RegisterOpenFile(System.Reflection.Assembly.GetEntryAssembly().Location, installTime);
        }
        public static void UnregisterOpenFile(bool installTime)
        {
            m_processRegistration.Unregister(Constants.OpenFilePath, installTime);
        }
        public static bool OpenFilePresent
        {
            get
            {
                return File.Exists(Configuration.OpenFilePath);
            }
        }

        public static string RegisterEditor(string location, bool installTime)
        {
            // Same pattern as the organizer registration: store the given location under the
            // editor's Paths\ key and return it.
            m_processRegistration.Register(Constants.EditorPath, location, installTime);
            return location;
        }
        public static string RegisterEditor(bool installTime)
        {
            return RegisterEditor(System.Reflection.Assembly.GetEntryAssembly().Location, installTime);
        }
        public static void UnregisterEditor(bool installTime)
        {
            m_processRegistration.Unregister(Constants.EditorPath, installTime);
        }
        public static bool EditorPresent
        {
            get
            {
                // Like OrganizerPresent, this resolves the registered editor path and reports
                // whether that file exists.
                return File.Exists(Configuration.EditorPath);
            }
        }

        public static string RegisterTextConverter(string location, bool installTime)
        {
            m_processRegistration.Register(Constants.TextConverterPath, location, installTime);
            return location;
        }
        public static string RegisterTextConverter(bool installTime)
        {
            // Uses the entry assembly's location, so the text converter must call this from its
            // own process to register itself.
            return RegisterTextConverter(System.Reflection.Assembly.GetEntryAssembly().Location, installTime);
        }
        public static void UnregisterTextConverter(bool installTime)
        {
            m_processRegistration.Unregister(Constants.TextConverterPath, installTime);
        }
        public static bool TextConverterPresent
        {
            get
            {
                return File.Exists(Configuration.TextConverterPath);
            }
        }

        public static string RegisterPenSettings(string location, bool installTime)
        {
            m_processRegistration.Register(Constants.PenSettingsPath, location, installTime);
            return location;
        }
        public static string RegisterPenSettings(bool installTime)
        {
            // Registers the running executable under the PenSettingsPath key, with installTime
            // passed through unchanged.
            return RegisterPenSettings(System.Reflection.Assembly.GetEntryAssembly().Location, installTime);
        }
        public static void UnregisterPenSettings(bool installTime)
        {
            m_processRegistration.Unregister(Constants.PenSettingsPath, installTime);
        }
        public static bool PenSettingsPresent
        {
            get
            {
                return File.Exists(Configuration.PenSettingsPath);
            }
        }

        public static string RegisterTrayIcon(string location, bool installTime)
        {
            m_processRegistration.Register(Constants.TrayIconPath, location, installTime);
            return location;
        }
        public static string RegisterTrayIcon(bool installTime)
        {
            // Registers the running executable under the TrayIconPath key, with installTime passed
            // through unchanged.
            return RegisterTrayIcon(System.Reflection.Assembly.GetEntryAssembly().Location, installTime);
        }
        public static void UnregisterTrayIcon(bool installTime)
        {
            m_processRegistration.Unregister(Constants.TrayIconPath, installTime);
        }
        public static bool TrayIconPresent
        {
            get
            {
                return File.Exists(Configuration.TrayIconPath);
            }
        }

        public static string RegisterAutoLaunch(string directory, bool installTime)
        {
            // Unlike the other Register methods, this one takes a directory and appends the fixed
            // file name. The directory must end with a separator: a directory written as D\ gives
            // D\Pen.AutoLaunch.exe. The composed path is what gets registered and returned.
            string auto = directory + Constants.AutoLaunchFileName;
            m_processRegistration.Register(Constants.AutoLaunchPath, auto, installTime);
            return auto;
        }
        public static string RegisterAutoLaunch(bool installTime)
        {
            // GetDirectoryName returns the folder without a trailing separator, so one is added to
            // meet the other overload's requirement.
            return RegisterAutoLaunch(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar, installTime);
        }
        public static void UnregisterAutoLaunch(bool installTime)
        {
            m_processRegistration.Unregister(Constants.AutoLaunchPath, installTime);
        }
        public static bool AutoLaunchPresent
        {
            get
            {
                // Resolves the registered auto-launch path and checks that the file exists there.
                // A path that was never registered or whose file was deleted reports false.
                return File.Exists(Configuration.AutoLaunchPath);
            }
        }
    }
}
