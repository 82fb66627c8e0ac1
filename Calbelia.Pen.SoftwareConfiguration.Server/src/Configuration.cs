/*
 * Adds one boolean setting, AttachDebugger, which is read from and written to the current
 * product's profile under a fixed section name.
 */
using System;
using Calbelia.Profile;
using Calbelia.Pen;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// This project's own setting (AttachDebugger) over the suite's settings (Calbelia.Pen.Configuration),
	/// which the files here read as Configuration.PageEditor, Configuration.DocumentsDir, ...
	/// </summary>
	public class Configuration : Calbelia.Pen.Configuration
	{
        [NonSerialized]
        private static ISingleSectionProfile m_profile;

        /// <summary>
        /// Runs once, the first time any static member of this class is used; Settings.Initialize
        /// is called before the profile is created.
        /// </summary>
        static Configuration()
        {
            Settings.Initialize();
            m_profile = new SingleSectionProfile( ProfileRepository.CurrentProduct, Constants.Section ); 
        }

        #region AttachDebugger

        public static bool AttachDebugger
        {
            // Returns false when the entry is absent; the setter writes straight through to the
            // profile.
            get { return m_profile.GetValue( Constants.Entry.AttachDebugger, Constants.Default.AttachDebugger ); }
            set { m_profile.SetValue( Constants.Entry.AttachDebugger, value ); }
        }

        #endregion

        #region Constants

        private class Constants
        {
            public const string Section = "SoftwareConfiguration";

            public class Entry
            {
                public const string AttachDebugger = "AttachDebugger";
            }

            public class Default
            {
                public const bool AttachDebugger = false;
            }
        }

        #endregion
	}
}
