/*
 * Exposes the editor's persisted settings as static properties backed by one profile section. The
 * static constructor first initializes Settings, then opens the "Editor" section of the current
 * product's profile, before any property is touched. AttachDebugger reads its entry with a default
 * of false and writes changes straight back to the profile.
 */
using System;
using Calbelia.Profile;


namespace Calbelia.Pen.Editor
{
	public class Configuration 
	{
		[NonSerialized]
		static private ISingleSectionProfile m_profile;

        private class Constants
        {
            public class Entry
            {
                public const string AttachDebugger   = "AttachDebugger";
            }

            public class Default
            {
                public const bool   AttachDebugger   = false;
            }

            public const string Section              = "Editor";
        }

        static Configuration()
        {
            Settings.Initialize();
            m_profile = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.Section);
        }

        static public bool AttachDebugger
        {
            get
            {
                return m_profile.GetValue(Constants.Entry.AttachDebugger, Constants.Default.AttachDebugger);
            }

            set
            {
                m_profile.SetValue(Constants.Entry.AttachDebugger, value);
            }
        }
	}
}
