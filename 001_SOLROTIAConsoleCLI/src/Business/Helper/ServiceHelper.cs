/*
 * Wraps one Windows service, identified by its name, for installing, uninstalling, starting,
 * stopping and checking its status. Status checks and start/stop go through ServiceUtils. Register
 * and Unregister drive the framework's ServiceInstaller directly, each with its own installer
 * context.
 */
using System.Collections.Specialized;
using System.Configuration.Install;
using System.ServiceProcess;
using Daldevel;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Helper
{
    public class ServiceHelper
    {

        #region Instance Member(s)
        public ServiceHelper(string name)
        {
            Name = name;
        }


        /// <summary>
        /// Strips surrounding quotes from the path ServiceUtils reports, so a quoted path such as
        /// "C:\svc\a.exe" loses both quote characters.
        /// </summary>
        public string ExePath 
            => ServiceUtils.GetServiceInstallationPath(Name).TrimStart('"').TrimEnd('"');


        public bool IsRegistered => ServiceUtils.ServiceIsInstalled(Name);


        public bool IsRunning => ServiceUtils.ServiceIsRunning(Name);


        public string Name { get; }


        public void Register(string displayName, string description, string exePath, 
            ServiceAccount serviceAccount, string userName = null, System.Security.SecureString userPassword = null)
        {
            var process = new ServiceProcessInstaller { Account = serviceAccount };
            // A user name and password apply only to the User account type, and empty values are
            // left unset on the process installer.
            if (serviceAccount == ServiceAccount.User)
            {
                if (!string.IsNullOrEmpty(userName))
                {
                    process.Username = userName;
                }

                if (!StringUtils.IsNullOrEmpty(userPassword))
                {
                    process.Password = StringUtils.FromSecureString(userPassword);
                }
            }

            var serviceInstaller = new ServiceInstaller();
            // The installer takes the executable location from this assemblypath context parameter
            // rather than from its own assembly.
            string assemblypath = $"/assemblypath={exePath}";
            var context = new InstallContext(string.Empty, new[] { assemblypath });
            serviceInstaller.Context = context;
            serviceInstaller.DisplayName = displayName;
            serviceInstaller.Description = description;
            serviceInstaller.ServiceName = Name;
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            // Making the process installer the parent lets the install pick up its account
            // settings.
            serviceInstaller.Parent = process;

            // Install requires a state dictionary; this one is not kept after the call.
            ListDictionary savedState = new ListDictionary();
            serviceInstaller.Install(savedState);
        }


        public bool Start()
        {
            return ServiceUtils.StartService(Name);
        }


        public bool Stop()
        {
            return ServiceUtils.StopService(Name);
        }


        public void Unregister()
        {
            var serviceInstaller = new ServiceInstaller();
            var context = new InstallContext(string.Empty, null);
            serviceInstaller.Context = context;
            serviceInstaller.ServiceName = Name;
            serviceInstaller.Uninstall(null);
        }
        #endregion
    }

}
