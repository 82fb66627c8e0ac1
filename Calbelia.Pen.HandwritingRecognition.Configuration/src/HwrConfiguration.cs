/*
 * Holds the handwriting recognition settings and the XML-serializable description of how
 * recognizers are set up. Configuration keeps the recognition language and the candidate count in
 * a profile section that its static constructor opens after calling Settings.Initialize.
 * MyScriptConfiguration and MyScriptNotesConfiguration read install paths and per-language active
 * profile names from the Windows registry, building a new registry manager on every access. Field,
 * Recognition, ResourceFileList and ResourcePath form a tree that XmlSerializer maps to elements
 * and attributes. A Field picks a Recognition by handwriting style, and that Recognition picks
 * resource file names by ISO language string.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Configuration.Registry;
using Calbelia.Collections;
using Calbelia.Profile;

namespace Calbelia.Pen.HandwritingRecognition
{
    #region Configuration

    /// <summary>
    /// Static-only access to the "Hwr" profile section. Each getter reads the profile on every call
    /// and keeps no copy of the value.
    /// </summary>
    public class Configuration
    {
        #region Constants

        private class Constants
        {
            public const string Section = "Hwr";

            public class Entry
            {
                public const string IsoLanguage = "IsoLanguage";
                public const string MaxCandidateNumber = "MaxCandidateNumber";
            }

            /// <summary>
            /// Passed to the profile as the defaults for the entries named in Entry: "en-us" for
            /// the language and 3 for the candidate count.
            /// </summary>
            public class Default
            {
                public const string IsoLanguage = "en-us";
                public const int MaxCandidateNumber = 3;
            }
        }

        public const string OpenSurrounding = "«";
        public const string CloseSurrounding = "»";

        #endregion

        #region Members

        /// <summary>
        /// Assigned once, in the static constructor, and every property below reads and writes
        /// through it.
        /// </summary>
        [NonSerialized]
        private static ISingleSectionProfile m_hwr = null;

        #endregion

        #region Constructor

        /// <summary>
        /// The runtime runs this once, before the first use of any static member.
        /// Settings.Initialize is called before the profile is built. If either call throws, the
        /// type fails to initialize, and every later use of Configuration throws
        /// TypeInitializationException.
        /// </summary>
        static Configuration()
        {
            Settings.Initialize();

            // The profile is scoped to the current product and the "Hwr" section, so the entry
            // names only need to be unique within that section.
            m_hwr = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
        }

        #endregion

        #region Propeties

        /// <summary>
        /// The setter writes any string through unchecked, and Language relies on this stored ISO
        /// form.
        /// </summary>
        public static string IsoLanguage
        {
            get { return m_hwr.GetValue(Constants.Entry.IsoLanguage, Constants.Default.IsoLanguage); }
            set { m_hwr.SetValue(Constants.Entry.IsoLanguage, value); }
        }

        /// <summary>
        /// Derived from IsoLanguage on each read. For example, a stored "en-us" goes through
        /// FromIsoToLanguageType. Setting converts back with FromLanguageTypeToIso, so the profile
        /// only ever holds the ISO string.
        /// </summary>
        public static LanguageType Language
        {
            get { return LanguageConvert.FromIsoToLanguageType(IsoLanguage); }
            set { IsoLanguage = LanguageConvert.FromLanguageTypeToIso(value); }
        }

        /// <summary>
        /// The setter checks no range, so a value of zero or a negative value is stored as given.
        /// </summary>
        public static int MaxCandidateNumber
        {
            get { return m_hwr.GetValue(Constants.Entry.MaxCandidateNumber, Constants.Default.MaxCandidateNumber); }
            set { m_hwr.SetValue(Constants.Entry.MaxCandidateNumber, value); }
        }
 
        #endregion
    }

    /// <summary>
    /// A named field with its recognizers for each handwriting style. XmlSerializer writes Type as
    /// the "type" attribute and needs the empty constructor to rebuild instances.
    /// </summary>
    [Serializable]
    public class Field
    {
        #region Initialization

        public Field()
        {
        }

        /// <summary>
        /// Both arguments are stored as passed. A null array replaces the empty default, and
        /// GetRecognition then fails.
        /// </summary>
        public Field(string type, Recognition[] recognitions)
        {
            Type = type;
            Recognitions = recognitions;
        }

        #endregion

        #region Members

        private string m_type;
        /// <summary>
        /// Starts as an empty array, so GetRecognition on a new Field returns null instead of
        /// throwing.
        /// </summary>
        private Recognition[] m_recognitions = new Recognition[0];

        #endregion

        #region Public properties

        [XmlAttribute("type")]
        public string Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        public Recognition[] Recognitions
        {
            set { m_recognitions = value; }
            get { return m_recognitions; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A linear scan that returns the first Recognition whose Type equals style. A later entry
        /// with the same style is never reached. The method returns null when nothing matches, so
        /// callers must check. If Recognitions was set to null, the foreach throws
        /// NullReferenceException.
        /// </summary>
        public Recognition GetRecognition(HandwritingStyleType style)
        {
            foreach (Recognition recognition in Recognitions)
            {
                if (recognition.Type == style)
                {
                    return recognition;
                }
            }

            return null;
        }

        #endregion
    }

    #endregion

    #region MyScriptConfiguration

    /// <summary>
    /// Reads the trainer and profile-manager executable paths from the local-machine hive and the
    /// active profile names per language from the current-user hive. Nothing is cached, so a
    /// registry change shows on the next read.
    /// </summary>
    public class MyScriptConfiguration
    {
        #region Constants

        private class LocalMachinePaths
        {
            public const string RootKey = @"Software\Calbelia\io2Software\CurrentVersion\";
            public const string PathsKey = @"Paths\";
            public const string MyScriptTrainerPathValue = PathsKey + "MyScriptTrainerPath";
            public const string MyScriptProfilesManagerPathValue = PathsKey + "MyScriptProfileManagerPath";
        }

        private class CurrentUserPaths
        {
            public const string RootKey = @"Software\Calbelia\io2Software\CurrentVersion\";
            public const string PathsKey = @"Paths\";
            public const string MSTProfilesDirValue = PathsKey + "MSTProfilesDir";

            public const string VORootKey = @"Software\Vision Objects\MyScript Trainer for Calbelia io2\";
            public const string ActiveDutchProfileValue = "ActiveDutchProfile";
            public const string ActiveEnglishProfileValue = "ActiveEnglishProfile";
            public const string ActiveEnglishUSProfileValue = "ActiveEnglishUSProfile";
            public const string ActiveFrenchProfileValue = "ActiveFrenchProfile";
            public const string ActiveGermanProfileValue = "ActiveGermanProfile";
            public const string ActiveItalianProfileValue = "ActiveItalianProfile";
            public const string ActiveSpanishProfileValue = "ActiveSpanishProfile";
            public const string ActiveSwedishProfileValue = "ActiveSwedishProfile";
        }

        /// <summary>
        /// The numeric ids that GetLanguageId turns into text. The values are not contiguous, so
        /// they cannot be computed from LanguageType ordinals.
        /// </summary>
        private enum LanguageId : uint
        {
            EnglishUK = 0,
            French = 1,
            German = 2,
            Italian = 3,
            Spanish = 4,
            Swedish = 5,
            Dutch = 7,
            EnglishUS = 10,
        }

        #endregion

        #region Propeties

        /// <summary>
        /// Each access builds a new manager bound to a hive and a root key. The three properties
        /// differ only in those two arguments.
        /// </summary>
        private static ApplicationRegistryManager LocalMachineIo2SoftwareRegistry
        {
            get { return new ApplicationRegistryManager(Microsoft.Win32.Registry.LocalMachine, LocalMachinePaths.RootKey); }
        }

        private static ApplicationRegistryManager CurrentUserIo2SoftwareRegistry
        {
            get { return new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, CurrentUserPaths.RootKey); }
        }

        private static ApplicationRegistryManager CurrentUserVORegistry
        {
            get { return new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, CurrentUserPaths.VORootKey); }
        }

        /// <summary>
        /// The value name carries the "Paths\" prefix and is read under the local-machine root,
        /// with string.Empty as the default.
        /// </summary>
        public static string MyScriptTrainerPath
        {
            get { return LocalMachineIo2SoftwareRegistry.GetString(LocalMachinePaths.MyScriptTrainerPathValue, string.Empty); }
        }

        /// <summary>
        /// Reads the registry twice. File.Exists returns false for an empty string, so the empty
        /// default reports the trainer as unavailable.
        /// </summary>
        public static bool MyScriptTrainerIsAvailable
        {
            get { return (MyScriptTrainerPath != null && File.Exists(MyScriptTrainerPath)); }
        }

        public static string MyScriptProfilesManagerPath
        {
            get { return LocalMachineIo2SoftwareRegistry.GetString(LocalMachinePaths.MyScriptProfilesManagerPathValue, string.Empty); }
        }

        public static bool MyScriptProfilesManagerIsAvailable
        {
            get { return (MyScriptProfilesManagerPath != null && File.Exists(MyScriptProfilesManagerPath)); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Turns a language into the decimal text of its LanguageId. For example, German maps to
        /// LanguageId.German, which is 2, and gives "2". English maps to EnglishUK, which is 0, and
        /// gives "0". Any other LanguageType falls through the switch and gives an empty string.
        /// </summary>
        public static string GetLanguageId(LanguageType language)
        {
            switch (language)
            {
                case LanguageType.Dutch: { return ((uint)LanguageId.Dutch).ToString(); }
                case LanguageType.English: { return ((uint)LanguageId.EnglishUK).ToString(); }
                case LanguageType.EnglishUS: { return ((uint)LanguageId.EnglishUS).ToString(); }
                case LanguageType.French: { return ((uint)LanguageId.French).ToString(); }
                case LanguageType.German: { return ((uint)LanguageId.German).ToString(); }
                case LanguageType.Italian: { return ((uint)LanguageId.Italian).ToString(); }
                case LanguageType.Spanish: { return ((uint)LanguageId.Spanish).ToString(); }
                case LanguageType.Swedish: { return ((uint)LanguageId.Swedish).ToString(); }
            }

            return "";
        }

        /// <summary>
        /// Each supported language reads its own active-profile value under the current-user root,
        /// with "" as the default. Because the manager is built inside each case, an unsupported
        /// language returns "" without touching the registry.
        /// </summary>
        public static string GetProfile(LanguageType language)
        {
            switch (language)
            {
                case LanguageType.Dutch: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveDutchProfileValue, ""); }
                case LanguageType.English: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveEnglishProfileValue, ""); }
                case LanguageType.EnglishUS: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveEnglishUSProfileValue, ""); }
                case LanguageType.French: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveFrenchProfileValue, ""); }
                case LanguageType.German: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveGermanProfileValue, ""); }
                case LanguageType.Italian: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveItalianProfileValue, ""); }
                case LanguageType.Spanish: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveSpanishProfileValue, ""); }
                case LanguageType.Swedish: { return CurrentUserVORegistry.GetString(CurrentUserPaths.ActiveSwedishProfileValue, ""); }
            }

            return "";
        }

        /// <summary>
        /// A property, despite its name. It reads MSTProfilesDir under the current-user root and
        /// returns string.Empty as the default.
        /// </summary>
        public static string GetProfilesFolderPath
        {
            get { return CurrentUserIo2SoftwareRegistry.GetString(CurrentUserPaths.MSTProfilesDirValue, string.Empty); }
        }
        #endregion
    }

    #endregion

    #region MyScriptNotesConfiguration

    /// <summary>
    /// Derives every executable path and the dictionary path from the InstallDir registry value
    /// through Path.Combine. The active profiles come from the current-user hive.
    /// </summary>
    public class MyScriptNotesConfiguration
    {
        #region Constants

        private class LocalMachinePaths
        {
            public const string RootKey = @"SOFTWARE\Vision Objects\MyScript Notes\";
            public const string PathValue = "InstallDir";
            public const string CurrentVersion = "CurrentVersion";
        }

        private class CurrentUserPaths
        {
            public const string RootKey = @"Software\Vision Objects\MyScript Notes\";
            public const string DataKey = "Data\\";
            public const string ActiveEnglishProfileValue = DataKey + "ActiveEnglishProfile";
            public const string ActiveFrenchProfileValue = DataKey + "ActiveFrenchProfile";
            public const string ActiveGermanProfileValue = DataKey + "ActiveGermanProfile";
            public const string ActiveItalianProfileValue = DataKey + "ActiveItalianProfile";
            public const string ActiveSpanishProfileValue = DataKey + "ActiveSpanishProfile";
            public const string ActiveSwedishProfileValue = DataKey + "ActiveSwedishProfile";
            public const string ActiveDutchProfileValue = DataKey + "ActiveDutchProfile";
        }

        /// <summary>
        /// File names joined onto the install directory. DictionaryFileName is public, so other
        /// code can refer to it.
        /// </summary>
        private const string ExecutableFileName = "MyScriptNotes.exe";
        private const string TrainerExecutableFileName = "MyScriptTrainer.exe";
        private const string ProfilesManagerFileName = "ProfileDlg.exe";
        public const string DictionaryFileName = "Personal Dictionary.txt";

        #endregion

        #region Propeties

        /// <summary>
        /// Reads InstallDir under the local-machine root on every access, with string.Empty as the
        /// default.
        /// </summary>
        public static string Path
        {
            get
            {
                ApplicationRegistryManager io2SoftwareRegistry = new ApplicationRegistryManager(Microsoft.Win32.Registry.LocalMachine, LocalMachinePaths.RootKey);
                return io2SoftwareRegistry.GetString(LocalMachinePaths.PathValue, string.Empty);
            }
        }

        public static string CurrentVersion
        {
            get
            {
                ApplicationRegistryManager io2SoftwareRegistry = new ApplicationRegistryManager(Microsoft.Win32.Registry.LocalMachine, LocalMachinePaths.RootKey);
                return io2SoftwareRegistry.GetString(LocalMachinePaths.CurrentVersion, string.Empty);
            }
        }

        /// <summary>
        /// For example, an InstallDir of "C:\Notes" gives "C:\Notes\MyScriptNotes.exe". With an
        /// empty InstallDir, Path.Combine returns only the file name, which then resolves against
        /// the process working directory.
        /// </summary>
        public static string MyScriptNotesPath
        {
            get { return System.IO.Path.Combine(Path, ExecutableFileName); }
        }

        public static string MyScriptNotesTrainerPath
        {
            get { return System.IO.Path.Combine(Path, TrainerExecutableFileName); }
        }

        /// <summary>
        /// Path.Combine returns a non-null string for non-null inputs, so availability comes down
        /// to File.Exists on the combined path.
        /// </summary>
        public static bool MyScriptNotesTrainerIsAvailable
        {
            get { return (MyScriptNotesTrainerPath != null && File.Exists(MyScriptNotesTrainerPath)); }
        }

        public static string MyScriptNotesProfilesManagerPath
        {
            get { return System.IO.Path.Combine(Path, ProfilesManagerFileName); }
        }

        public static bool MyScriptNotesProfilesManagerIsAvailable
        {
            get { return (MyScriptNotesProfilesManagerPath != null && File.Exists(MyScriptNotesProfilesManagerPath)); }
        }


        #endregion

        #region Public methods

        /// <summary>
        /// The manager is built before the switch, so even an unsupported language creates one.
        /// English and EnglishUS share the ActiveEnglishProfile value because there is no separate
        /// US entry. All value names carry the DataKey prefix.
        /// </summary>
        public static string GetProfile(LanguageType language)
        {
            ApplicationRegistryManager mynRegistry = new ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, CurrentUserPaths.RootKey);
            switch (language)
            {
                case LanguageType.English:
                case LanguageType.EnglishUS:
                    {
                        return mynRegistry.GetString(CurrentUserPaths.ActiveEnglishProfileValue, "");
                    }
                case LanguageType.French: { return mynRegistry.GetString(CurrentUserPaths.ActiveFrenchProfileValue, ""); }
                case LanguageType.German: { return mynRegistry.GetString(CurrentUserPaths.ActiveGermanProfileValue, ""); }
                case LanguageType.Italian: { return mynRegistry.GetString(CurrentUserPaths.ActiveItalianProfileValue, ""); }
                case LanguageType.Spanish: { return mynRegistry.GetString(CurrentUserPaths.ActiveSpanishProfileValue, ""); }
                case LanguageType.Swedish: { return mynRegistry.GetString(CurrentUserPaths.ActiveSwedishProfileValue, ""); }
                case LanguageType.Dutch: { return mynRegistry.GetString(CurrentUserPaths.ActiveDutchProfileValue, ""); }
            }

            return "";
        }

        public static string DictionaryPath
        {
            get { return System.IO.Path.Combine(Path, DictionaryFileName); }
        }

        /// <summary>
        /// Rebuilds the set from the dictionary file on every access. A missing file gives an empty
        /// set. The reader detects the encoding from a byte order mark when one is present, and
        /// otherwise uses the given encoding. Any exception during reading is caught, and the set
        /// keeps the lines added before the failure.
        /// </summary>
        public static StringSet Dictionary
        {
            get
            {
                StringSet stringSet = new StringSet();

                if (File.Exists(DictionaryPath))
                {
                    try
                    {
                        using (StreamReader reader = new StreamReader(DictionaryPath, System.Text.Encoding.UTF7, true))
                        {
                            string line;

                            while ((line = reader.ReadLine()) != null)
                            {
                                // Only zero-length lines are skipped, so lines of spaces are added
                                // as they are.
                                if (line.Length > 0)
                                {
                                    stringSet.Add(line);
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }

                return stringSet;
            }
        }

        #endregion
    }

    #endregion

    #region Recognition

    /// <summary>
    /// The recognizer setup for one handwriting style. The lexicon flags default to false and the
    /// regular expression to null. Each style can carry resource files for several ISO languages.
    /// </summary>
    [Serializable]
    public class Recognition
    {
        #region Initialization

        public Recognition()
        {
        }

        public Recognition(HandwritingStyleType style, ResourceFileList[] resourceFileLists)
        {
            Type = style;
            ResourceFileLists = resourceFileLists;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so style and lists are set before the
        /// flags.
        /// </summary>
        public Recognition(HandwritingStyleType style, bool attachUserLexicon, bool attachMyScriptNotesLexicon, ResourceFileList[] resourceFileLists) : this(style, resourceFileLists)
        {
            AttachUserLexicon = attachUserLexicon;
            AttachMyScriptNotesLexicon = attachMyScriptNotesLexicon;
        }

        public Recognition(HandwritingStyleType style, string regExpr, ResourceFileList[] resourceFileLists) : this(style, resourceFileLists)
        {
            RegularExpression = regExpr;
        }

        /// <summary>
        /// Chains through the four-argument constructor, which chains to the two-argument one.
        /// Style and lists are assigned first, then the flags, then the expression.
        /// </summary>
        public Recognition(HandwritingStyleType style, bool attachUserLexicon, bool attachMyScriptNotesLexicon, string regExpr, ResourceFileList[] resourceFileLists) : this(style, attachUserLexicon, attachMyScriptNotesLexicon, resourceFileLists)
        {
            RegularExpression = regExpr;
        }

        #endregion

        #region Members

        private HandwritingStyleType m_type;
        private bool m_attachUserLexicon = false;
        private bool m_attachMyScriptNotesLexicon = false;
        private string m_regExpr = null;

        #endregion

        #region Public properties

        [XmlAttribute("type")]
        public HandwritingStyleType Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        [XmlAttribute("attachUserLexicon")]
        public bool AttachUserLexicon
        {
            set { m_attachUserLexicon = value; }
            get { return m_attachUserLexicon; }
        }

        [XmlAttribute("attachMyScriptNotesLexicon")]
        public bool AttachMyScriptNotesLexicon
        {
            set { m_attachMyScriptNotesLexicon = value; }
            get { return m_attachMyScriptNotesLexicon; }
        }

        /// <summary>
        /// XmlSerializer omits an attribute whose string value is null, so the default null leaves
        /// "regExpr" out of the output.
        /// </summary>
        [XmlAttribute("regExpr")]
        public string RegularExpression
        {
            set { m_regExpr = value; }
            get { return m_regExpr; }
        }

        /// <summary>
        /// A public field, not a property. Because XmlElement is on the array, each list is written
        /// as its own ResourceFiles element directly inside the Recognition, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("ResourceFiles")]
        public ResourceFileList[] ResourceFileLists = new ResourceFileList[0];

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the names from the first list whose IsoLanguage equals isoLang by exact,
        /// case-sensitive comparison. For example, a list stored as "en-us" does not match "en-US",
        /// so the call throws NoVoResourcesException with a message naming the language. The result
        /// comes from Names, which builds a new array on each call.
        /// </summary>
        public string[] GetResourceFileNames(string isoLang)
        {
            foreach (ResourceFileList resourceFiles in ResourceFileLists)
            {
                if (resourceFiles.IsoLanguage == isoLang)
                {
                    return resourceFiles.Names;
                }
            }

            throw new NoVoResourcesException(string.Format("Language '{0}' is unknown.", isoLang));
        }

        #endregion
    }

    #endregion

    #region ResourceFileList

    /// <summary>
    /// The resource files for one ISO language. The language is the "isoLang" attribute, and each
    /// file is a repeated ResourceFile element with no wrapper.
    /// </summary>
    [Serializable]
    public class ResourceFileList
    {
        #region Initialization

        public ResourceFileList()
        {
        }

        public ResourceFileList(string isoLanguage, ResourceFile[] resourceFiles)
        {
            IsoLanguage = isoLanguage;
            ResourceFiles = resourceFiles;
        }

        #endregion

        #region Members

        private string m_isoLang;
        private ResourceFile[] m_resourceFiles = new ResourceFile[0];

        #endregion

        #region Public properties

        [XmlAttribute("isoLang")]
        public string IsoLanguage
        {
            set { m_isoLang = value; }
            get { return m_isoLang; }
        }

        [XmlElement("ResourceFile")]
        public ResourceFile[] ResourceFiles
        {
            set { m_resourceFiles = value; }
            get { return m_resourceFiles; }
        }

        /// <summary>
        /// Builds a new array of the same length as ResourceFiles and copies each Name in order.
        /// For example, files named "a" and "b" give ["a", "b"], and no files give an empty array.
        /// A null entry in ResourceFiles makes this throw NullReferenceException.
        /// </summary>
        public string[] Names
        {
            get
            {
                string[] names = new string[ResourceFiles.Length];

                int i = 0;
                foreach (ResourceFile resourceFile in ResourceFiles)
                {
                    names[i] = resourceFile.Name;
                    ++i;
                }

                return names;
            }
        }

        #endregion
    }

    #endregion

    #region ResourcePath

    /// <summary>
    /// Pairs an ISO language with a path. XmlText makes the path the element's text content, and
    /// the language is the "isoLang" attribute.
    /// </summary>
    [Serializable]
    public class ResourcePath
    {
        #region Initialization

        public ResourcePath()
        {
        }

        public ResourcePath(string isoLanguage, string path)
        {
            IsoLanguage = isoLanguage;
            Path = path;
        }

        #endregion

        #region Members

        private string m_isoLang;
        private string m_path;

        #endregion

        #region Public properties

        [XmlAttribute("isoLang")]
        public string IsoLanguage
        {
            set { m_isoLang = value; }
            get { return m_isoLang; }
        }

        [XmlText]
        public string Path
        {
            set { m_path = value; }
            get { return m_path; }
        }

        #endregion
    }

    #endregion
}
