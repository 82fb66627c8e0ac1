/*
 * Exposes one persisted boolean setting, AttachDebugger, as a static property backed by a single
 * named section of the current product's profile. The static constructor runs once, before the
 * first property access: it initializes Settings, then opens the "TextConverter" section. Every
 * get and set then goes through that one shared profile object.
 */
using System;
using Calbelia.Profile;

namespace Calbelia.Pen.TextConverter
{
    public class Configuration
    {
        #region Constants
        
        /// <summary>
        /// Constants for TextConverterConfiguration.cs.
        /// </summary>
        private class Constants
        {
            /// <summary>
            /// The name of the configuration section.
            /// </summary>
            public const string Section = "TextConverter";
            
            /// <summary>
            /// Constants for configuration entry.
            /// </summary>
            public class Entry
            {
                /// <summary>
                /// Key under which the flag is stored inside the section.
                /// </summary>
                public const string AttachDebugger = "AttachDebugger";
            }
            
            /// <summary>
            /// Constants for default value.
            /// </summary>
            public class Default
            {
                /// <summary>
                /// Fallback passed to the profile when the flag is read.
                /// </summary>
                public const bool AttachDebugger = false;
            }
        }
        
        #endregion
        
        #region Variables

        /// <summary>
        /// Profile to use.
        /// </summary>
        [NonSerialized]
        private static ISingleSectionProfile m_profile;
        
        #endregion
        
        #region Constructor
        
        /// <summary>
        /// Static constructor.
        /// </summary>
        static Configuration()
        {
            // Runs ahead of profile creation, so any setup it performs is done before the section
            // is opened.
            Settings.Initialize();
            // Binds the profile to the current product and to the one section, so only the entry
            // name is passed on each access.
            m_profile = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
        }
        
        #endregion
        
        #region Public Static Properties
        
        public static bool AttachDebugger
        {
            get
            {
            	// Passes the entry name together with the false default on every read.
            	return m_profile.GetValue(Constants.Entry.AttachDebugger, Constants.Default.AttachDebugger);
            }
            set
            {
				// Writes straight through the shared profile, with no caching in this class.
				m_profile.SetValue(Constants.Entry.AttachDebugger, value);
            }
        }

        #endregion
    }
}
