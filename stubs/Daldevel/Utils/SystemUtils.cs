// Stand-in for the maker's library (Daldevel.Utils): facts about the running system.
using System;
using System.Security.Principal;

namespace Daldevel.Utils
{
    public static class SystemUtils
    {
        /// <summary>
        /// True when the process runs as an administrator: a member of the Administrators role on
        /// Windows, root (uid 0) elsewhere.
        /// </summary>
        public static bool IsElevatedPrivilege
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                    }
                }

                return string.Equals(Environment.UserName, "root", StringComparison.Ordinal);
            }
        }
    }
}
