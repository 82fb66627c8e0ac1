/*
 * Holds where the log file lives and how large it may grow: file name, directory, maximum length,
 * block size, shift length and alignment. Instance lazily loads one shared copy from the LogFile
 * section of ProfileRepository.Settings, taking a default for each missing entry. LogFile reads
 * Instance on every write and open, so replacing or clearing it changes later behaviour. Save
 * writes the values to the common settings file, and CombineLogFiles sets a fixed Diagnostics.log
 * name there. Setting Instance to null or calling Reload drops the cached copy, so the next read
 * loads again.
 */
namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.Text;

    using Calbelia.Core;
    using Calbelia.Profile;

    [Serializable]
    public class LogFileSettings
    {
        #region Nested Types

        public class Constants
        {
            #region Nested Types

            /// <summary>
            /// Entry names inside the LogFile section; SaveTo and LoadFrom must use the same names
            /// for settings to round-trip.
            /// </summary>
            public class Entry
            {
                public const string FileName = "FileName";
                public const string Directory = "Directory";
                public const string MaxLength = "MaxLength";
                public const string BlockSize = "BlockSize";
                public const string ShiftLength = "ShiftLength";
                public const string ShiftAlign = "ShiftAlign";
            }

            public class Default
            {
                /// <summary>
                /// Used only by CombineLogFiles; a load with no stored name takes the process-based
                /// DefaultFileName instead.
                /// </summary>
                public const string FileName = "Diagnostics.log";
                /// <summary>
                /// 2 * 1024 * 1024 is 2,097,152 bytes, and the block size below, 4 * 1024, is 4,096
                /// bytes.
                /// </summary>
                public const long MaxLength = 2 * 1024 * 1024;
                public const long BlockSize = 4 * 1024;
                /// <summary>
                /// Integer division gives 20,971, not 20,971.52. LoadFrom derives its default from
                /// the loaded MaxLength through GetShiftLength rather than from this constant.
                /// </summary>
                public const long ShiftLength = MaxLength / 100;
                public const bool ShiftAlign = true;
            }

            #endregion

            #region Public Constants

            public const string Section = "LogFile";

            #endregion
        }

        #endregion

        #region Public Static Properties

        public static LogFileSettings Instance
        {
            get
            {
                // Double-checked: the lock only covers the first load, and the second check inside
                // it keeps two threads from both calling Load.
                if (m_instance == null)
                {
                    lock (typeof (LogFileSettings))
                    {
                        if (m_instance == null)
                        {
                            m_instance = Load();
                        }
                    }
                }

                return m_instance;
            }
            set
            {
                // Assigning a settings object only caches it and writes nothing to any profile;
                // Save does that.
                lock (typeof (LogFileSettings))
                {
                    m_instance = value;
                    // Null also removes the whole LogFile section from ProfileRepository.Settings,
                    // so the next read of Instance loads again and takes defaults for each entry
                    // now missing.
                    if (value == null)
                    {
                        ProfileRepository.Settings.RemoveSection(
                            LogFileSettings.Constants.Section);
                    }
                }
            }
        }

        #endregion

        #region Public Static Methods

        public static void CombineLogFiles()
        {
            lock (typeof (LogFileSettings))
            {
                IProfile commonSettings = ProfileRepository.CommonSettingsFile;

                // This acts only when the common settings file has no FileName entry: the entry is
                // then set to Diagnostics.log and the cache is dropped, so later reads of Instance
                // reload. An existing entry, whatever its value, is left alone and the cache is
                // kept.
                if (commonSettings.HasEntry(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.FileName) == false)
                {
                    commonSettings.SetValue(LogFileSettings.Constants.Section,
                        LogFileSettings.Constants.Entry.FileName,
                        LogFileSettings.Constants.Default.FileName);
                    m_instance = null;
                }
            }
        }

        #endregion

        #region Private Static Properties

        private static string DefaultFileName
        {
            get
            {
                // Example: a process at C:\Apps\Tool.exe gets Tool.log.
                return System.IO.Path.GetFileNameWithoutExtension(
                    Calbelia.Core.Environment.CurrentProcessPath) + ".log";
            }
        }

        private static string DefaultDirectory
        {
            get
            {
                // A separator is appended after the product id, so the result ends with one;
                // Path and SetupPath then join the file name directly onto it.
                StringBuilder directory = new StringBuilder(
                    Calbelia.Core.Environment.LocalCurrentUserDataDirectory, 256);

                // A null ProductId.Current falls back to ProductId.Unknown, so a directory is
                // always built. The product id text is appended directly after the user data
                // directory, with no separator added between them.
                ProductId productId = ProductId.Current;
                if (productId == null)
                {
                    productId = ProductId.Unknown;
                }

                directory.Append(productId.ToString());
                directory.Append(System.IO.Path.DirectorySeparatorChar);
                return directory.ToString();
            }
        }

        #endregion

        #region Private Static Methods

        private static long GetShiftLength(long maxLength)
        {
            // One percent of the maximum, but at least 1: 2,097,152 gives 20,971, and any maximum
            // under 200 gives 1, so a derived shift is never zero.
            return Math.Max(maxLength/100, 1);
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Takes the process-based file name and the computed default directory. The directory is
        /// stored, so SaveTo writes it out.
        /// </summary>
        public LogFileSettings(long maxLength, long blockSize, long shiftLength, bool shiftAlign)
            : this(LogFileSettings.DefaultFileName, LogFileSettings.DefaultDirectory,
                   maxLength, blockSize, shiftLength, shiftAlign)
        {
        }

        /// <summary>
        /// A null directory is accepted here; Directory then computes the default on each read, and
        /// SaveTo leaves that entry out.
        /// </summary>
        public LogFileSettings(string directory, long maxLength, long blockSize, long shiftLength,
            bool shiftAlign) : this(
            LogFileSettings.DefaultFileName, directory, maxLength, blockSize, shiftLength, shiftAlign)
        {
        }

        public LogFileSettings(string fileName, string directory, long maxLength, long blockSize, 
            long shiftLength, bool shiftAlign)
        {
            // Values are stored as given, without range checks.
            m_fileName = fileName;
            m_directory = directory;

            m_maxLength = maxLength;
            m_blockSize = blockSize;
            m_shiftLength = shiftLength;
            m_shiftAlign = shiftAlign;
        }

        #endregion

        #region Public Properties

        public string FileName
        {
            get
            {
                return m_fileName;
            }
        }

        public string Directory
        {
            get
            {
                // Null means no directory was configured, and the default is rebuilt on each read
                // rather than cached.
                if (m_directory != null)
                {
                    return m_directory;
                }
                else
                {
                    return DefaultDirectory;
                }
            }
        }

        public string Path
        {
            get
            {
                // This is plain concatenation, so Directory must end with a separator; the default
                // directory does.
                return this.Directory + m_fileName;
            }
        }

        public long MaxLength
        {
            get
            {
                return m_maxLength;
            }
        }

        public long BlockSize
        {
            get
            {
                return m_blockSize;
            }
        }

        public long ShiftLength
        {
            get
            {
                return m_shiftLength;
            }
        }

        public bool ShiftAlign
        {
            get
            {
                return m_shiftAlign;
            }
        }

        #endregion

        #region Public Methods

        public void Save()
        {
            this.SaveTo(ProfileRepository.CommonSettingsFile);
        }

        public void SaveTo(IProfile profile)
        {
            // All entries are set inside one Buffering scope, which is disposed when the block
            // ends.
            using (profile.Buffering)
            {
                profile.SetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.FileName,
                    this.FileName);
                profile.SetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.MaxLength,
                    this.MaxLength);
                profile.SetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.BlockSize,
                    this.BlockSize);
                profile.SetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.ShiftLength,
                    this.ShiftLength);
                profile.SetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.ShiftAlign,
                    this.ShiftAlign);
                // Directory is written only when one was set explicitly, so a profile without it
                // keeps following the per-user default.
                if (m_directory != null)
                {
                    profile.SetValue(LogFileSettings.Constants.Section,
                        LogFileSettings.Constants.Entry.Directory,
                        this.m_directory);
                }
            }
        }

        #endregion

        #region Protected Methods

        protected static LogFileSettings Load()
        {
            // Loading reads ProfileRepository.Settings, while Save writes
            // ProfileRepository.CommonSettingsFile.
            return LogFileSettings.LoadFrom(ProfileRepository.Settings);
        }

        protected static LogFileSettings LoadFrom(IProfile profile)
        {
            using (profile.Buffering)
            {
                string fileName = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.FileName,
                    LogFileSettings.DefaultFileName);
                // The null default leaves Directory to fall back on DefaultDirectory.
                string directory = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.Directory,
                    (string) null);
                long maxLength = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.MaxLength,
                    LogFileSettings.Constants.Default.MaxLength);
                long blockSize = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.BlockSize,
                    LogFileSettings.Constants.Default.BlockSize);
                // This is read after maxLength because its default, one percent of it, depends on
                // the loaded value. Example: a stored MaxLength of 1,000,000 with no ShiftLength
                // gives 10,000.
                long shiftLength = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.ShiftLength,
                    LogFileSettings.GetShiftLength(maxLength));
                bool shiftAlign = profile.GetValue(LogFileSettings.Constants.Section,
                    LogFileSettings.Constants.Entry.ShiftAlign,
                    LogFileSettings.Constants.Default.ShiftAlign);

                return new LogFileSettings(fileName, directory, maxLength,
                    blockSize, shiftLength, shiftAlign);
            }
        }

        protected static void Reload()
        {
            lock (typeof (LogFileSettings))
            {
                // Unlike setting Instance to null, this leaves the stored section in place, so the
                // next read loads the same stored values again.
                m_instance = null;
            }
        }

        #endregion

        #region Private Static Fields

        /// <summary>
        /// The process-wide cache; it is written under the type lock and read without it on the
        /// fast path of Instance.
        /// </summary>
        private static LogFileSettings m_instance;

        #endregion

        #region Private Fields

        private string m_fileName;
        private string m_directory;
        private long m_maxLength;
        private long m_blockSize;
        private long m_shiftLength;
        private bool m_shiftAlign;

        #endregion
    }
}
