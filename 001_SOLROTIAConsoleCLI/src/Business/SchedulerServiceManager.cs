using Daldevel.RemoteDesktopManager.Managers;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Linq;
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business
{
    /// <summary>
    /// Installs, starts, stops and removes the scheduler service for one instance.
    /// </summary>
    internal class SchedulerServiceManager
    {
        private readonly ServiceHelper serviceHelper;
        private readonly SchedulerSettings settings;

        public SchedulerServiceManager(SchedulerSettings settings)
        {
            this.settings = settings;
            serviceHelper = new ServiceHelper(settings.ServiceName);
        }

        public bool IsInstalled => serviceHelper.IsRegistered;

        /// <summary>
        /// Does nothing if the service is already registered, so file access is granted only on a
        /// fresh install.
        /// </summary>
        public void Install(ServiceAccount account, string userName, SecureString password)
        {
            if (IsInstalled)
            {
                return;
            }

            serviceHelper.Register(settings.DisplayName, settings.Description, settings.SchedulerServicePath, account, userName, password);

            // The service account needs read access to the encryption configuration file to
            // decrypt data.
            AddAccessToEncryptionFile(account, userName);
        }

        public bool Start()
        {
            return serviceHelper.Start();
        }

        public bool Stop()
        {
            return serviceHelper.Stop();
        }

        public void Uninstall()
        {
            if (!IsInstalled)
            {
                return;
            }

            serviceHelper.Unregister();
        }

        private static bool UserHasAccess(FileSecurity security, IdentityReference serviceUser)
        {
            // Returns true if any access rule exists for that identity type, not only rules naming
            // this user.
            var rules = security.GetAccessRules(true, true, serviceUser.GetType()).OfType<IdentityReference>();
            return rules.Any();
        }

        private void AddAccessToEncryptionFile(ServiceAccount account, string userName)
        {
            var securityProviderSettingsFilePath = EncryptionConfigManager.GetConfigFilePath(GetInstallationPath());
            var fileAccess = File.GetAccessControl(securityProviderSettingsFilePath);
            var user = GetServiceUserIdentityReference(account, userName);
            if (UserHasAccess(fileAccess, user))
            {
                return;
            }
            // Only Read is granted; the rule is added to the file's existing security descriptor.
            fileAccess.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.Read, AccessControlType.Allow));
            File.SetAccessControl(securityProviderSettingsFilePath, fileAccess);
        }

        private string GetInstallationPath()
        {
            // The service runs from the bin folder, so its parent is the installation root holding
            // the encryption config.
            return new FileInfo(settings.SchedulerServicePath).Directory.Parent.FullName;
        }

        /// <summary>
        /// Built-in accounts map to their well-known SIDs; a user account is resolved by name.
        /// </summary>
        private IdentityReference GetServiceUserIdentityReference(ServiceAccount account, string userName)
        {
            IdentityReference user = null;

            switch (account)
            {
                case ServiceAccount.LocalService:
                    user = new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null);
                    break;
                case ServiceAccount.LocalSystem:
                    user = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
                    break;
                case ServiceAccount.NetworkService:
                    user = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);
                    break;
                case ServiceAccount.User:
                    user = new NTAccount(userName);
                    break;
            }

            return user;
        }
    }
}
