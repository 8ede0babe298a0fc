// Stand-in for System.ServiceProcess's ServiceInstaller and ServiceProcessInstaller: installing writes the service's registry key, uninstalling stops the service and removes the key.
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceAccount
    {
        LocalService = 0,
        NetworkService = 1,
        LocalSystem = 2,
        User = 3
    }

    /// <summary>
    /// Holds the account the services of its child installers run under. Windows keeps the
    /// password as a secret no one can read back; this stand-in does not keep it at all.
    /// </summary>
    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; } = ServiceAccount.User;

        public string Password { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// The logon name Windows stores in ObjectName.
        /// </summary>
        internal string ObjectName => Account switch
        {
            ServiceAccount.LocalService => @"NT AUTHORITY\LocalService",
            ServiceAccount.NetworkService => @"NT AUTHORITY\NetworkService",
            ServiceAccount.LocalSystem => "LocalSystem",
            _ => string.IsNullOrEmpty(Username)
                ? throw new InvalidOperationException("A user name is needed to install a service that runs under a user account.")
                : Username
        };

        public override void Install(IDictionary stateSaver)
        {
        }

        public override void Uninstall(IDictionary savedState)
        {
        }
    }

    public class ServiceInstaller : Installer
    {
        public string Description { get; set; }

        public string DisplayName { get; set; }

        public string ServiceName { get; set; }

        public ServiceStartMode StartType { get; set; } = ServiceStartMode.Manual;

        /// <summary>
        /// The program is the context parameter "assemblypath", stored quoted as ImagePath; the
        /// account comes from the parent <see cref="ServiceProcessInstaller"/>. The service is
        /// registered stopped.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            CheckName();
            var path = Context?.Parameters["assemblypath"];
            if (string.IsNullOrEmpty(path))
            {
                throw new InvalidOperationException("The installation context has no assemblypath parameter naming the service's program.");
            }

            var processInstaller = Parent as ServiceProcessInstaller
                ?? throw new InvalidOperationException("The service installer's parent must be a ServiceProcessInstaller.");
            var objectName = processInstaller.ObjectName;

            if (ServiceStore.Resolve(ServiceName) != null)
            {
                throw new Win32Exception(1073, "The specified service already exists.");
            }

            using var key = ServiceStore.Create(ServiceName);
            key.SetValue("Type", 0x10, RegistryValueKind.DWord);
            key.SetValue("Start", (int)StartType, RegistryValueKind.DWord);
            key.SetValue("ErrorControl", 1, RegistryValueKind.DWord);
            key.SetValue("ImagePath", "\"" + path.Trim('"') + "\"", RegistryValueKind.ExpandString);
            key.SetValue("DisplayName", string.IsNullOrEmpty(DisplayName) ? ServiceName : DisplayName);
            if (!string.IsNullOrEmpty(Description))
            {
                key.SetValue("Description", Description);
            }

            key.SetValue("ObjectName", objectName);
            key.SetValue(ServiceStore.NameValue, ServiceName);
            key.SetValue(ServiceStore.StatusValue, (int)ServiceControllerStatus.Stopped, RegistryValueKind.DWord);
        }

        public override void Uninstall(IDictionary savedState)
        {
            CheckName();
            var name = ServiceStore.Resolve(ServiceName) ?? throw new Win32Exception(1060, "The specified service does not exist as an installed service.");
            using (var controller = new ServiceController(name))
            {
                if (controller.Status != ServiceControllerStatus.Stopped)
                {
                    controller.Stop();
                }
            }

            ServiceStore.Delete(name);
        }

        private void CheckName()
        {
            if (string.IsNullOrEmpty(ServiceName) || ServiceName.Length > 256 || ServiceName.IndexOfAny(new[] { '/', '\\' }) >= 0)
            {
                throw new ArgumentException($"Service name '{ServiceName}' contains invalid characters, is empty, or is too long (max length = 256).");
            }
        }
    }
}
