using Microsoft.Win32;
namespace SOLROTIA.Console.Common.Business.Helper;

public class EnvironnementHelper
{
    public static bool IISCachedInfoReady { get; set; }
    private static bool IsIISInstalledCache { get; set; }

    /// <summary>
    /// Returns just the user name when the domain is empty or reading it throws.
    /// </summary>
    public static string GetEnvironementUserName()
    {
        try
        {
            return string.IsNullOrEmpty(Environment.UserDomainName) ? Environment.UserName : Environment.UserDomainName + "\\" + Environment.UserName;
        }
        catch
        {
            return Environment.UserName;
        }
    }

    /// <summary>
    /// The registry is read only on the first call. Setting IISCachedInfoReady back to false makes
    /// the next call read it again.
    /// </summary>
    public static bool IsIISInstalled()
    {
        if (!IISCachedInfoReady)
        {
            try
            {
                //Check for IIS installed (version 7 or later)
                using var iisRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp");
                // A missing MajorVersion value or a value that is not an int throws, and the catch
                // then records false.
                IsIISInstalledCache = iisRegistryKey != null && (int)iisRegistryKey.GetValue("MajorVersion") >= 7;
            }
            catch
            {
                IsIISInstalledCache = false;
            }
            finally
            {
                IISCachedInfoReady = true;
            }
        }

        return IsIISInstalledCache;
    }
}
