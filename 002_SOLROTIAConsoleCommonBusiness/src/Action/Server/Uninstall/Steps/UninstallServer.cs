/*
 * Removes a server instance according to the instance type given in the arguments. For IIS it
 * deletes either the whole website or only the application. For Kestrel it unregisters the
 * service, empties the installation folder except the settings and encryption files, and removes
 * the firewall rule named after the server. An unknown type yields false.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Powershell;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.Common.Business.Action.Server.Uninstall.Steps;

// ReSharper disable once InconsistentNaming
internal class UninstallServer : TaskChainStep<UninstallConfiguration>
{
    /// <summary>
    /// Passes true as the second base argument, the position that the other steps call neverFails.
    /// </summary>
    public UninstallServer(UninstallConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        LogInfo("Deleting Daldevel Server website...");
        var taskResult = this.Configuration.Arguments.InstanceType switch
        {
            InstanceType.IIS => DeleteIISInstance(),
            InstanceType.Kestrel => DeleteKestrelInstance(),
            _ => false
        };

        // Logged whatever taskResult is, including the false result of an unknown instance type.
        LogInfo(string.Format(MsgResources.XDeleted, this.Configuration.CurrentInstanceName));

        return taskResult;
    }

    private bool DeleteIISInstance()
    {
        var iisHelper = new IISHelper();
        // An application full name of "/" is the site root, so the whole website is deleted; any
        // other value deletes only that application.
        if (this.Configuration.CurrentInstanceInformation.WebApplicationFullName == "/")
        {
            iisHelper.DeleteWebsite(this.Configuration.CurrentInstanceInformation.WebSiteName);
        }
        else
        {
            iisHelper.DeleteApplication(this.Configuration.CurrentInstanceInformation.WebSiteName,
                this.Configuration.CurrentInstanceInformation.WebApplicationFullName);
        }

        return true;
    }

    private void DeleteInstallationFolder()
    {
        var installationPath = this.Configuration.CurrentInstanceInformation.InstallationPath;
        LogInfo("Deleting installation folder content...");

        // Delete installation folder file except appSettings.json and encryption.config on the App_Data folder.
        var dataFolderPath = Path.Combine(this.Configuration.CurrentInstanceInformation.InstallationPath, "App_Data");
        // Both file lists are read before any file is deleted, because the App_Data GetFiles call
        // runs while the Concat argument is built. Names are matched exactly, case included, and
        // files in App_Data subfolders are left alone.
        foreach (var file in new DirectoryInfo(installationPath).GetFiles().Where(f => !f.Name.Equals("appsettings.json"))
                     .Concat(
                         new DirectoryInfo(dataFolderPath).GetFiles()
                             .Where(f => !f.Name.Equals("encryption.config"))))
        {
            file.Delete();
        }

        // Every top-level folder except App_Data is deleted recursively, matched by full path
        // string, so App_Data and its subfolders remain.
        foreach (var directory in Directory.GetDirectories(installationPath)
                     .Where(d => !d.Equals(Path.Combine(installationPath, "App_Data"))))
        {
            Directory.Delete(directory, true);
        }
    }

    private bool DeleteKestrelInstance()
    {
        var kestrel = this.Configuration.CurrentInstanceInformation as KestrelInstance;

        // The service is unregistered before its files are removed, and the firewall rule is
        // removed last.
        this.DeleteService(kestrel.InternalServiceName);
        this.DeleteInstallationFolder();

        return this.RemoveFirewallRule(kestrel.AppSettings.ServerName);
    }

    private void DeleteService(string serviceName)
    {
        LogInfo("Deleting service...");
        var serviceHelper = new ServiceHelper(serviceName);
        serviceHelper.Unregister();
    }

    private bool RemoveFirewallRule(string serverName)
    {
        LogInfo("Removing firewall rule...");

        using var runspace = new PowershellRunspace();
        var builder = new StringBuilder();
        builder.AppendLine($"Remove-NetFirewallRule -DisplayName \"{serverName}\"");
        try
        {
            // Only PowershellScriptFaillureException is caught and turned into a logged false;
            // other exceptions leave the method, and the using declaration disposes the runspace
            // either way.
            runspace.InitializeRunspace(new string[] { "NetSecurity" });
            runspace.RunScript(builder.ToString());
            return true;
        }
        catch (PowershellScriptFaillureException exception)
        {
            var errorMessage = new StringBuilder();
            errorMessage.AppendLine("Remove Daldevel Server in firewall failed.");
            errorMessage.AppendLine($"Details: {exception.Message}");
            LogError(errorMessage.ToString());
            return false;
        }
    }
}
