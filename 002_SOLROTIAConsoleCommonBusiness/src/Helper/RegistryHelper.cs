/*
 * Looks up installed applications in the 64-bit view of HKLM. GetUninstallKey scans the Uninstall
 * entries for a subkey whose DisplayName matches the name given. The public lookups then take
 * either that key's last name segment or its InstallLocation value. A separate method reads the
 * gateway install directory from a fixed key.
 */
using System.Linq;
using Microsoft.Win32;

namespace SOLROTIA.Console.Common.Business.Helper;

public class RegistryHelper
{
    public static string GetApplicationId(string displayName)
    {
        var uninstallKey = GetUninstallKey(displayName);
        if (uninstallKey == null)
        {
            return null;
        }

        // The id is the last segment of the key's full name, so a key ending in \Uninstall\{ABC}
        // gives {ABC}.
        return uninstallKey.Name.Split('\\').Last().Trim();
    }

    public static string GetApplicationInstallLocation(string displayName)
    {
        var uninstallKey = GetUninstallKey(displayName);
        // Null when no key matches, or when the matched key has no string InstallLocation value.
        return uninstallKey?.GetValue("InstallLocation") as string;
    }

    public static string GetDaldevelGatewayInstallDir()
    {
        // OpenSubKey returns null when the key is absent, and null is then returned.
        using var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)
            .OpenSubKey("SOFTWARE\\Daldevel\\Gateway");

        return localKey?.GetValue("InstallDir") as string;
    }

    private static RegistryKey GetUninstallKey(string displayName)
    {
        var regLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

        // The Wow6432Node list is searched first, so an application listed in both places yields
        // its Wow6432Node entry. A parent key that is missing leaves null in the array, and the
        // loop skips it.
        var uninstallKeys = new[]
        {
            // 64-bit OS, 32 bit applications path.
            regLocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall"),

            // 32-bit OS or 64-bit OS 64-bit application path.
            regLocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall")
        };

        foreach (var uninstallKey in uninstallKeys)
        {
            if (uninstallKey != null)
            {
                var allUninstallKeys = uninstallKey.GetSubKeyNames().Select(uninstallKey.OpenSubKey);
                foreach (var key in allUninstallKeys)
                {
                    var displayNameValue = key.GetValue("DisplayName") as string;
                    // The comparison ignores case under the current culture, and the first
                    // matching subkey is returned.
                    if (displayNameValue != null && displayNameValue.Equals(displayName, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        return key;
                    }
                }
            }
        }

        return null;
    }
}
