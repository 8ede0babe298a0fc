/*
 * Registers a Windows service for a given executable, and removes one by name, using the installer
 * classes of System.Configuration.Install.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class ServiceInstallerManager
    {
        public static void Install(string serviceName, string displayName, string description, string fileName, ServiceAccount serviceAccount,
            string accountUserName, string accountPassword)
        {
            var serviceProcessInstaller = new ServiceProcessInstaller { Account = serviceAccount };
            // Credentials are applied only when given, so built-in accounts can be passed with an
            // empty user name and password.
            if (!string.IsNullOrEmpty(accountUserName))
            {
                serviceProcessInstaller.Username = accountUserName;
            }
            if (!string.IsNullOrEmpty(accountPassword))
            {
                serviceProcessInstaller.Password = accountPassword;
            }
            // The /assemblypath context parameter names the executable to register. Setting Parent
            // makes the service install under the process installer's account. The service is set
            // to start automatically.
            var serviceInstaller = new ServiceInstaller
            {
                Context = new InstallContext(string.Empty, new[] { $"/assemblypath={fileName}" }),
                DisplayName = displayName,
                Description = description,
                ServiceName = serviceName,
                StartType = ServiceStartMode.Automatic,
                Parent = serviceProcessInstaller
            };

            // Install needs a state dictionary. This empty one is local and isn't returned to the
            // caller.
            IDictionary activationState = new ListDictionary();
            serviceInstaller.Install(activationState);
        }

        public static void Uninstall(string serviceName)
        {
            var serviceInstaller = new ServiceInstaller { Context = new InstallContext(string.Empty, null), ServiceName = serviceName };
            serviceInstaller.Uninstall(null);
        }
    }
}
