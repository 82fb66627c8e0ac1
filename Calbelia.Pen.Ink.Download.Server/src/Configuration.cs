/*
 * Holds three on/off settings for the download feature as static properties, all stored in one
 * profile section named "Download" for the current product. Each getter reads its entry by key and
 * passes the matching value from Constants.Default (true for all three). Each setter writes the
 * entry straight back through the same profile. The static constructor runs before any property is
 * first used, and it calls Settings.Initialize before the section profile is built.
 */
using Calbelia.Profile;

namespace Calbelia.Pen.Ink.Download.Server {
    public class Configuration {
        #region Constants section.
        /// <summary>
        /// Entry names are the keys stored in the profile, so renaming one makes the property read
        /// and write a different entry.
        /// </summary>
        private class Constants {
            public const string Section = "Download";

            public class Entry {
                public const string AlwaysApplyRules = "AlwaysApplyRules";
                public const string ShowDownloadAdvertisement = "ShowDownloadAdvertisement";
                public const string ShowIoTagsDoubleProcessingAdvertisement = "ShowIoTagsDoubleProcessingAdvertisement";
            } // class Entry

            public class Default {
                public const bool AlwaysApplyRules = true;
                public const bool ShowDownloadAdvertisement = true;
                public const bool ShowIoTagsDoubleProcessingAdvertisement = true;
            } // class Default
        } // class Constants
        #endregion // Constants section.

        #region properties
        /// <summary>
        /// Nothing is cached here: every get asks the profile again, so changes made through a
        /// setter are seen on the next read.
        /// </summary>
        public static bool AlwaysApplyRules {
            get { return m_download.GetValue(Constants.Entry.AlwaysApplyRules, Constants.Default.AlwaysApplyRules); }
            set { m_download.SetValue(Constants.Entry.AlwaysApplyRules, value); }
        }

        public static bool ShowDownloadAdvertisement {
            get { return m_download.GetValue(Constants.Entry.ShowDownloadAdvertisement, Constants.Default.ShowDownloadAdvertisement); }
            set { m_download.SetValue(Constants.Entry.ShowDownloadAdvertisement, value); }
        }

        public static bool ShowIoTagsDoubleProcessingAdvertisement {
            get { return m_download.GetValue(Constants.Entry.ShowIoTagsDoubleProcessingAdvertisement, Constants.Default.ShowIoTagsDoubleProcessingAdvertisement); }
            set { m_download.SetValue(Constants.Entry.ShowIoTagsDoubleProcessingAdvertisement, value); }
        }
        #endregion // Properties

        [System.NonSerialized]
        private static ISingleSectionProfile m_download;

        /// <summary>
        /// Runs once, on first use of the class, in this order: Settings.Initialize first, then the
        /// profile is opened.
        /// </summary>
        static Configuration() {
            Settings.Initialize();
            m_download = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
        }
    } // class Configuration
} // namespace Calbelia.Pen.Ink.Download.Server
