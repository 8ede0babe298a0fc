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

        /// <summary>True inside a Remote Desktop session, whose session name starts with "RDP-".</summary>
        public static bool IsRunningInTerminalServices =>
            Environment.GetEnvironmentVariable("SESSIONNAME")?.StartsWith("RDP-", StringComparison.OrdinalIgnoreCase) == true;

        /// <summary>True when Windows is set to show applications in dark mode.</summary>
        public static bool IsWindowsDarkTheme
        {
            get
            {
                using var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize");
                return key?.GetValue("AppsUseLightTheme") is int light && light == 0;
            }
        }
    }
}

namespace Daldevel.Utils
{
    /// <summary>
    /// Turns off the file system redirection of a 32-bit process on 64-bit Windows until disposed;
    /// elsewhere there is no redirection and it does nothing.
    /// </summary>
    public sealed class Wow64RedirectionDisabler : IDisposable
    {
        private readonly IntPtr oldValue;
        private readonly bool disabled;

        public Wow64RedirectionDisabler()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                disabled = Wow64DisableWow64FsRedirection(out oldValue);
            }
        }

        public void Dispose()
        {
            if (disabled)
            {
                Wow64RevertWow64FsRedirection(oldValue);
            }
        }

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(out IntPtr oldValue);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);
    }
}
