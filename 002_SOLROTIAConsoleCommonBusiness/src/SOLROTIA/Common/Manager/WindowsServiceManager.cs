using System;
using System.Management;

namespace SOLROTIA.Common.Manager
{
    /// <summary>
    /// Service settings the installers do not cover, changed through WMI's Win32_Service.
    /// </summary>
    public static class WindowsServiceManager
    {
        /// <summary>
        /// Sets the service's program to <paramref name="binaryPath"/>, in double quotes so a path
        /// with spaces cannot be read as a shorter program name. Throws when the service is
        /// unknown or the change is refused.
        /// </summary>
        public static void SetBinaryPath(string serviceName, string binaryPath)
        {
            var quotedPath = "\"" + binaryPath.Trim('"') + "\"";
            using var service = new ManagementObject(new ManagementPath($"Win32_Service.Name='{serviceName}'"));

            // Win32_Service.Change takes eleven arguments; PathName is second and null leaves the others.
            var result = (uint)service.InvokeMethod("Change", new object[] { null, quotedPath, null, null, null, null, null, null, null, null, null });
            if (result != 0)
            {
                throw new InvalidOperationException($"Unable to change the program of service '{serviceName}' (WMI result {result}).");
            }
        }
    }
}
