using System;
using System.Collections.Specialized;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Manager
{
    /// <summary>
    /// Utility class to programmatically install or uninstall Windows services using the .NET ServiceProcess.ServiceInstaller infrastructure.
    /// </summary>
    public static class ServiceInstallerManager
    {
        /// <summary>
        /// Installs a service using provided parameters.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="displayName">Display name of the service.</param>
        /// <param name="description">Service description.</param>
        /// <param name="fileName">Assembly path (exe) to install.</param>
        /// <param name="serviceAccount">Service account to use.</param>
        /// <param name="accountUserName">Username when using custom account (optional).</param>
        /// <param name="accountPassword">Password when using custom account (optional).</param>
        public static void Install(string serviceName, string displayName, string description, string fileName, ServiceAccount serviceAccount, string? accountUserName, string? accountPassword)
        {
            var serviceProcessInstaller = new ServiceProcessInstaller
            {
                Account = serviceAccount
            };

            // Empty or null credentials are left unset so the installer's own defaults for the
            // chosen account apply.
            if (!string.IsNullOrEmpty(accountUserName))
            {
                serviceProcessInstaller.Username = accountUserName;
            }

            if (!string.IsNullOrEmpty(accountPassword))
            {
                serviceProcessInstaller.Password = accountPassword;
            }

            var serviceInstaller = new ServiceInstaller();
            var commandLine = string.Format("/assemblypath={0}", fileName);

            // ServiceInstaller takes the executable path from the assemblypath context parameter;
            // without it Install has no image path to register.
            InstallContext installContext = new(string.Empty, new[] { commandLine });
            serviceInstaller.Context = installContext;

            serviceInstaller.DisplayName = displayName;
            serviceInstaller.Description = description;
            serviceInstaller.ServiceName = serviceName;
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            // The service installer reads account settings from its parent
            // ServiceProcessInstaller, so the parent must be set before Install runs.
            serviceInstaller.Parent = serviceProcessInstaller;

            // Install records its progress in this saved-state dictionary; it is created empty and
            // not kept after the call.
            var state = new ListDictionary();
            serviceInstaller.Install(state);
        }

        /// <summary>
        /// Uninstalls the specified service.
        /// </summary>
        /// <param name="serviceName">Name of the service to uninstall.</param>
        public static void Uninstall(string serviceName)
        {
            var serviceInstaller = new ServiceInstaller();
            // Uninstall needs only the service name, so the context carries no command-line
            // parameters.
            InstallContext installContext = new(string.Empty, null);

            serviceInstaller.Context = installContext;
            serviceInstaller.ServiceName = serviceName;
            // A null saved state is passed because no state from the install is kept.
            serviceInstaller.Uninstall(null);
        }
    }
}
