using System;
using System.Management;
using System.ServiceProcess;
using Microsoft.Win32;
using SOLROTIA.Console.Common.Services;

namespace SOLROTIA.Console.Windows
{
    /// <summary>
    /// Operating-system facts from the registry and service control through the service control
    /// manager; start-mode changes go through WMI's Win32_Service so the SCM takes them at once.
    /// </summary>
    public class WindowsSystemService : ISystemService
    {
        private const string CurrentVersionKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        /// Windows names a remote desktop session "RDP-Tcp#n" (and similar) and the local one "Console".
        /// </summary>
        public bool IsRunningInTerminalServices =>
            Environment.GetEnvironmentVariable("SESSIONNAME")?.StartsWith("RDP-", StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Windows Server editions record "ServerNT" (or "LanmanNT" on a domain controller) as
        /// product type; workstations record "WinNT".
        /// </summary>
        public bool IsServer
        {
            get
            {
                using var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\ProductOptions");
                var productType = key?.GetValue("ProductType") as string;
                return productType == "ServerNT" || productType == "LanmanNT";
            }
        }

        /// <summary>
        /// For example "Windows Server 2022 Datacenter 10.0.20348"; the service pack follows when
        /// there is one. Without the Windows product name, the runtime's description of the system is used.
        /// </summary>
        public string GetOsInfo()
        {
            using var key = Registry.LocalMachine.OpenSubKey(CurrentVersionKey);
            var productName = key?.GetValue("ProductName") as string;
            var version = Environment.OSVersion;
            var text = productName == null ? version.VersionString : $"{productName} {version.Version}";
            return string.IsNullOrEmpty(version.ServicePack) ? text : $"{text} {version.ServicePack}";
        }

        /// <summary>
        /// Throws InvalidOperationException when no such service is installed.
        /// </summary>
        public ServiceStartMode ServiceStartMode(string name)
        {
            using var controller = new ServiceController(name);
            return controller.StartType;
        }

        public bool SetServiceStartMode(string name, ServiceStartMode startMode)
        {
            try
            {
                using var service = new ManagementObject(new ManagementPath($"Win32_Service.Name='{name}'"));
                return (uint)service.InvokeMethod("ChangeStartMode", new object[] { startMode.ToString() }) == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A service already running counts as started. Waits up to 30 seconds for Running.
        /// </summary>
        public bool StartService(string name)
        {
            try
            {
                using var controller = new ServiceController(name);
                if (controller.Status == ServiceControllerStatus.Running)
                {
                    return true;
                }

                controller.Start();
                controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A service already stopped counts as stopped.
        /// </summary>
        public bool StopService(string name, int timeoutMilliseconds = 30000)
        {
            try
            {
                using var controller = new ServiceController(name);
                if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    return true;
                }

                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(timeoutMilliseconds));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
