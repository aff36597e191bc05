// Stand-in for Redemption's RDOSession. Redemption is a third-party COM library for Outlook/MAPI
// that no package registry serves, and MAPI itself is a Windows host. Logon takes an Outlook
// profile from the registry, where MAPI keeps them, and fails as MAPI does when there is none.
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;

namespace Redemption
{
    public class RDOSession
    {
        const string ProfilesKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
        const int MAPI_E_LOGON_FAILED = unchecked((int)0x80040111);

        public bool LoggedOn { get; private set; }

        /// <summary>
        /// Only ProfileName is read; Redemption passes the other arguments on to MAPI logon.
        /// </summary>
        public void Logon(object ProfileName, object Password, object ShowDialog, object NewSession, object ParentWindowHandle, object NoMail)
        {
            using (RegistryKey profiles = Registry.CurrentUser.OpenSubKey(ProfilesKey))
            {
                string[] names = profiles == null ? new string[0] : profiles.GetSubKeyNames();
                string name = ProfileName == Type.Missing ? (names.Length > 0 ? names[0] : null) : (string)ProfileName;
                using (RegistryKey profile = profiles == null || name == null ? null : profiles.OpenSubKey(name))
                {
                    if (profile == null)
                    {
                        throw new COMException("MAPI_E_LOGON_FAILED: no Outlook profile named " + (name ?? "(default)"), MAPI_E_LOGON_FAILED);
                    }
                }
            }
            LoggedOn = true;
        }
    }
}
