/*
 * Manages the scheduler Windows service for one set of scheduler settings, through a service
 * helper bound to the settings' service name: it checks registration, registers, starts, stops and
 * unregisters. Installing also grants the chosen service account read access to the encryption
 * configuration file in the scheduler's installation folder, which is found from the executable
 * path. Install and Uninstall return without action when the service is already in the wanted
 * state.
 */
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

public class SchedulerServiceManager
{
    private readonly ServiceHelper serviceHelper;

    public SchedulerServiceManager(SchedulerSettings settings)
    {
        Settings = settings;
        serviceHelper = new ServiceHelper(settings.ServiceName());
    }

    public bool IsInstalled => serviceHelper.IsRegistered;

    public SchedulerSettings Settings { get; }

    /// <summary>
    /// Installation folder of a scheduler from the path of its executable: the executable's
    /// folder, or its parent when the executable sits in the agent's bin subfolder.
    /// </summary>
    public static string GetSchedulerDirectory(string exePath)
    {
        // Blank input gives an empty string instead of throwing.
        if (string.IsNullOrWhiteSpace(exePath))
        {
            return string.Empty;
        }

        // Quotes are stripped first. For example, "C:\App\bin\svc.exe" gives folder C:\App\bin,
        // whose name matches bin in any case, so C:\App is returned, while C:\App\svc.exe gives
        // C:\App.
        var directory = new FileInfo(exePath.Trim('"')).Directory;
        if (directory?.Parent != null && string.Equals(directory.Name, SchedulerSettings.AgentServiceFolderName, System.StringComparison.OrdinalIgnoreCase))
        {
            directory = directory.Parent;
        }

        return directory?.FullName ?? string.Empty;
    }

    public void Install(ServiceAccount account, string userName, string password)
    {
        // If the service is already registered, nothing is changed, including the file
        // permissions.
        if (IsInstalled)
        {
            return;
        }

        serviceHelper.Register(Settings.DisplayName(), Settings.Description, Settings.SchedulerServicePath, account, userName, password);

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

    /// <summary>
    /// True when an allow rule already gives this account read access; accounts are compared
    /// by their SID.
    /// </summary>
    private static bool UserHasAccess(FileSecurity security, IdentityReference serviceUser)
    {
        // Translating to a SID lets rules for the same account match whatever name form they use,
        // and inherited rules count too. Only an allow rule carrying every Read bit counts, and
        // deny rules are not considered.
        var sid = serviceUser.Translate(typeof(SecurityIdentifier));
        return security.GetAccessRules(true, true, typeof(SecurityIdentifier))
            .OfType<FileSystemAccessRule>()
            .Any(rule => rule.IdentityReference == sid
                         && rule.AccessControlType == AccessControlType.Allow
                         && (rule.FileSystemRights & FileSystemRights.Read) == FileSystemRights.Read);
    }

    private void AddAccessToEncryptionFile(ServiceAccount account, string userName)
    {
        // The file path comes from the scheduler's installation folder, not from the bin folder
        // that holds the executable.
        var securityProviderSettingsFilePath = EncryptionConfigManager.GetConfigFilePath(GetSchedulerDirectory(Settings.SchedulerServicePath));
        var fileAccess = File.GetAccessControl(securityProviderSettingsFilePath);
        var user = GetServiceUserIdentityReference(account, userName);
        // With no identity, or with read access already granted, the file's rules are left as they
        // are.
        if (user == null || UserHasAccess(fileAccess, user))
        {
            return;
        }

        // Adds one allow-read rule for the service account and writes the updated security back to
        // the file.
        fileAccess.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.Read, AccessControlType.Allow));
        File.SetAccessControl(securityProviderSettingsFilePath, fileAccess);
    }

    private static IdentityReference GetServiceUserIdentityReference(ServiceAccount account, string userName)
    {
        // Built-in accounts map to their well-known SIDs and User maps to the named account. Any
        // other value returns null, so no access is granted.
        switch (account)
        {
            case ServiceAccount.LocalService:
                return new SecurityIdentifier(WellKnownSidType.LocalServiceSid, null);
            case ServiceAccount.LocalSystem:
                return new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            case ServiceAccount.NetworkService:
                return new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);
            case ServiceAccount.User:
                return new NTAccount(userName);
            default:
                return null;
        }
    }
}
