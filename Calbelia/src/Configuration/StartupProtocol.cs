/*
 * Classifies each start by comparing an InstallGuid entry in the CurrentUser and LocalMachine
 * profiles. It calls the matching abstract hook, then writes GUIDs so that the next start counts
 * as a regular launch. The constructor runs the whole check, so the hooks fire before a derived
 * constructor's body runs.
 */
using System;
using System.Resources;
using Calbelia.Profile;

namespace Calbelia.Configuration
{
    /// <summary>
    /// Summary description for StartupProtocol.
    /// </summary>
    public abstract class StartupProtocol
    {
        private class Constants
        {
            public class Entry
            {
                public const string InstallGuid = "InstallGuid";
            }
        }
        private ISingleSectionProfile m_profile;

        public StartupProtocol( ISingleSectionProfile profile )
        {
            m_profile = profile;
            NextState();
        }

        protected ISingleSectionProfile Profile
        {
            get { return m_profile; }
        }


        private Guid GetInstallGuid( ISingleSectionProfile profile )
        {
            // A missing entry reads as Guid.Empty; text that is not a GUID throws FormatException.
            return new Guid( profile.GetValue( Constants.Entry.InstallGuid, Guid.Empty.ToString() ) );
        }

        private void SetInstallGuid( ISingleSectionProfile profile, Guid guid )
        {
            profile.SetValue( Constants.Entry.InstallGuid, guid.ToString() );
        }

        private void NextState()
        {
            ISingleSectionProfile userProfile = m_profile.CurrentUser;
            ISingleSectionProfile allUsersProfile = m_profile.LocalMachine;

            bool userGuid = userProfile.HasEntry( Constants.Entry.InstallGuid );
            bool allUsersGuid = allUsersProfile.HasEntry( Constants.Entry.InstallGuid );
            // Both values are read before any write, so the branch taken reflects the state on
            // entry.
            Guid userGuidValue = GetInstallGuid( userProfile );
            Guid allUsersGuidValue = GetInstallGuid( allUsersProfile );


            if( userGuid && allUsersGuid && userGuidValue==allUsersGuidValue ) //Regular first launch
            {
                OnRegularLaunch();
            }
            else if( userGuid && allUsersGuid && userGuidValue!=allUsersGuidValue ) //installer destroyed our guid and reinstalled
            {
                OnFirstLaunchAfterReinstall();
                // Copying the LocalMachine GUID into the user entry makes the next start match the
                // first branch.
                SetInstallGuid( userProfile, allUsersGuidValue );
            }
            else 
                if( userGuid == false && allUsersGuid ) // You're first time for this user lucky people
                {
                    OnFirstLaunchAfterInstall();
                    SetInstallGuid( userProfile, allUsersGuidValue );
                }
        
            else if( userGuid && allUsersGuid == false )
            {
                Guid newGuid = Guid.NewGuid();
                OnFirstLaunchAfterBadInstall();
                try
                {
                    // The LocalMachine entry is written first. If that write is refused, the user
                    // entry stays unchanged and the limited-rights hook runs after the bad-install
                    // hook.
                    SetInstallGuid( allUsersProfile, newGuid );
                    SetInstallGuid( userProfile, newGuid );
                }
                catch( UnauthorizedAccessException ) //limited rights users in vista
                {
                    OnFirstLaunchAfterBadInstallLimitedRights();
                }
            }

            else if( userGuid == false && allUsersGuid == false ) // no guids must be brand, spanking new install
            {
                Guid newGuid = Guid.NewGuid();
                try
                {
                    // Any failure while writing the LocalMachine entry falls back to the user
                    // profile.
                    SetInstallGuid( allUsersProfile, newGuid );
                }
                catch
                {
                    SetInstallGuid( userProfile, newGuid );
                }
                // The check runs again on the new state. After a LocalMachine write it lands in
                // the after-install branch; after the fallback it lands in the bad-install branch.
                NextState();

            }

        }

        protected abstract void OnRegularLaunch();
        protected abstract void OnFirstLaunchAfterInstall();
        protected abstract void OnFirstLaunchAfterReinstall();
        protected abstract void OnFirstLaunchAfterBadInstall();
        protected abstract void OnFirstLaunchAfterBadInstallLimitedRights();
    }
}
