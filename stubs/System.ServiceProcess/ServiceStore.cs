// Stand-in for the Windows service control manager's database: each service is the registry key HKLM\SYSTEM\CurrentControlSet\Services\<name>, as on Windows.
using Microsoft.Win32;

namespace System.ServiceProcess
{
    /// <summary>
    /// Reads and writes service entries. The values are those Windows keeps (Type, Start, ErrorControl,
    /// ImagePath, DisplayName, Description, ObjectName), plus "StandInStatus", the current
    /// <see cref="ServiceControllerStatus"/>, which the real SCM holds in memory, and "StandInName",
    /// the service name as given, because Mono's registry lowers the case of key names. Under Mono
    /// the registry is a tree of files: /etc/mono/registry, or the folder named by MONO_REGISTRY_PATH.
    /// </summary>
    internal static class ServiceStore
    {
        internal const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";
        internal const string NameValue = "StandInName";
        internal const string StatusValue = "StandInStatus";

        /// <summary>
        /// SERVICE_WIN32_OWN_PROCESS | SERVICE_WIN32_SHARE_PROCESS: entries without one of these bits
        /// are drivers or plain keys, not services.
        /// </summary>
        private const int Win32ServiceTypes = 0x30;

        internal static RegistryKey Open(string name, bool writable = false)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf('\\') >= 0)
            {
                return null;
            }

            var key = Registry.LocalMachine.OpenSubKey(ServicesKey + "\\" + name, writable);
            if (key != null && (Convert.ToInt32(key.GetValue("Type", 0)) & Win32ServiceTypes) == 0)
            {
                key.Dispose();
                return null;
            }

            return key;
        }

        internal static RegistryKey Create(string name)
        {
            return Registry.LocalMachine.CreateSubKey(ServicesKey + "\\" + name);
        }

        internal static void Delete(string name)
        {
            Registry.LocalMachine.DeleteSubKeyTree(ServicesKey + "\\" + name);
        }

        /// <summary>
        /// Names of the installed services, in the key's order.
        /// </summary>
        internal static string[] Names()
        {
            using var services = Registry.LocalMachine.OpenSubKey(ServicesKey);
            if (services == null)
            {
                return new string[0];
            }

            return services.GetSubKeyNames().Select(n =>
            {
                using var key = Open(n);
                return key == null ? null : key.GetValue(NameValue) as string ?? n;
            }).Where(n => n != null).ToArray();
        }

        /// <summary>
        /// The key name of the service called <paramref name="name"/>, matched first as a service
        /// name and then as a display name, ignoring case as Windows does; null when none matches.
        /// </summary>
        internal static string Resolve(string name)
        {
            var names = Names();
            return names.FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))
                   ?? names.FirstOrDefault(n =>
                   {
                       using var key = Open(n);
                       return string.Equals(key?.GetValue("DisplayName") as string, name, StringComparison.OrdinalIgnoreCase);
                   });
        }

        internal static ServiceControllerStatus Status(RegistryKey key)
        {
            return (ServiceControllerStatus)Convert.ToInt32(key.GetValue(StatusValue, (int)ServiceControllerStatus.Stopped));
        }

        internal static void SetStatus(string name, ServiceControllerStatus status)
        {
            using var key = Open(name, true) ?? throw NotFound(name);
            key.SetValue(StatusValue, (int)status, RegistryValueKind.DWord);
        }

        internal static InvalidOperationException NotFound(string name)
        {
            return new InvalidOperationException($"Service {name} was not found on computer '.'.");
        }
    }
}
