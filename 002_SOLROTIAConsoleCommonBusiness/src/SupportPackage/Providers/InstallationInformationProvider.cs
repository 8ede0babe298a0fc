/*
 * Produces the plain-text installation report of a support package. CollectCoreAsync writes a
 * header and the instance name, version and path taken from the context. It adds configuration,
 * authentication, security and connectivity sections only when the context's instance object is an
 * IInstanceSummary, and ends with a one-level listing of the installation folder. Everything goes
 * into one StringBuilder stored under the "Installation Information" key, and nothing is written
 * to disk.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using System.Text;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers;

public class InstallationInformationProvider : BaseSupportPackageProvider
{
    public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallationInformationDescription;

    public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstallationInformation;

    public override string Id => "installation-information";

    protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var result = SupportPackageResult.CreateSuccess(Id);

        var sb = new StringBuilder();
        sb.AppendLine("========================================");
        sb.AppendLine("INSTALLATION INFORMATION");
        sb.AppendLine("========================================");
        sb.AppendLine();
        sb.AppendLine($"Generated: {DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC");
        sb.AppendLine();

        // Get instance information
        sb.AppendLine("Instance");
        // Null context values print as empty text, so a context made by
        // SupportPackageContext.CreateWithoutInstance gives blank name, version and path lines
        // here.
        sb.AppendLine($"  Name: {context.InstanceName}");
        sb.AppendLine($"  Version: {context.Version}");
        sb.AppendLine($"  Installation Path: {context.InstallationPath}");
        sb.AppendLine();

        // Extract additional information from IInstanceSummary if available
        if (context.InstanceInformation is IInstanceSummary instanceSummary)
        {
            AddInstanceSummaryInfo(sb, instanceSummary);
        }

        cancellationToken.ThrowIfCancellationRequested();

        // Cancellation is checked before the listing but not during it, so once started the
        // listing runs to the end.
        AddDirectoryListing(sb, context.InstallationPath, context);

        result.TextSections["Installation Information"] = sb.ToString();
        return result;
    }

    /// <summary>
    /// Lists only the top level of the folder: subfolders first, in brackets, then files with their
    /// sizes, each group sorted by name. A null or empty path, a missing folder or an I/O failure
    /// each write a one-line note instead, and only the failure case also logs a warning. The
    /// section title is written in every case.
    /// </summary>
    private void AddDirectoryListing(StringBuilder sb, string? installationPath, ISupportPackageContext context)
    {
        sb.AppendLine("Installation Directory");

        if (string.IsNullOrEmpty(installationPath))
        {
            sb.AppendLine("  (installation path not available)");
            sb.AppendLine();
            return;
        }

        if (!System.IO.Directory.Exists(installationPath))
        {
            sb.AppendLine($"  Path not found: {installationPath}");
            sb.AppendLine();
            return;
        }

        try
        {
            var directory = new System.IO.DirectoryInfo(installationPath);

            // Lines appended before an exception stay in the report, so a failure while reading
            // files can leave the folder names followed by the error note.
            foreach (var subdir in directory.GetDirectories().OrderBy(d => d.Name).ToArray())
            {
                sb.AppendLine($"  [{subdir.Name}]");
            }

            foreach (var file in directory.GetFiles().OrderBy(f => f.Name).ToArray())
            {
                sb.AppendLine($"  {file.Name} ({FormatFileSize(file.Length)})");
            }

            sb.AppendLine();
        }
        catch (Exception ex)
        {
            context.Logger?.LogWarning($"Failed to list installation directory: {ex.Message}");
            sb.AppendLine($"  (error listing directory: {ex.Message})");
            sb.AppendLine();
        }
    }

    private void AddInstanceSummaryInfo(StringBuilder sb, IInstanceSummary instanceSummary)
    {
        sb.AppendLine("Configuration");
        sb.AppendLine($"  Database Version: {instanceSummary.DatabaseVersion}");
        sb.AppendLine($"  Release Type: {instanceSummary.ReleaseType}");
        sb.AppendLine($"  Instance Type: {instanceSummary.InstanceType}");
        sb.AppendLine();

        sb.AppendLine("Authentication");
        sb.AppendLine($"  Database: {instanceSummary.AuthenticationWithDatabase}");
        sb.AppendLine($"  Domain: {instanceSummary.AuthenticationWithDomain}");
        sb.AppendLine($"  Local Machine: {instanceSummary.AuthenticationWithLocalMachine}");
        sb.AppendLine($"  Azure AD: {instanceSummary.AuthenticationWithAzureAD}");
        sb.AppendLine($"  Membership: {instanceSummary.AuthenticationWithMembership}");
        sb.AppendLine($"  Windows Authentication Enabled: {instanceSummary.EnabledWindowsAuthentication}");
        sb.AppendLine();

        sb.AppendLine("Security");
        sb.AppendLine($"  Data At Rest Encrypted: {instanceSummary.DataAtRestIsEncrypted}");
        sb.AppendLine($"  Encrypt Configuration: {instanceSummary.EncryptConfiguration}");
        sb.AppendLine($"  Force HTTPS: {instanceSummary.ForceHttps}");
        sb.AppendLine($"  Has Attachment Storage Key: {instanceSummary.HasAttachmentStorageKey}");
        sb.AppendLine($"  Has Data Encryption Key: {instanceSummary.HasDataEncryptionKey}");
        sb.AppendLine($"  Has Security Provider: {instanceSummary.HasSecurityProvider}");
        sb.AppendLine();

        sb.AppendLine("Connectivity");
        sb.AppendLine($"  Access URI: {instanceSummary.AccessUri}");
        sb.AppendLine($"  DNS Name: {instanceSummary.DnsName}");
        sb.AppendLine($"  Console DB Connection Valid: {instanceSummary.IsConsoleDatabaseConnectionValid}");
        sb.AppendLine($"  Vault DB Connection Valid: {instanceSummary.IsVaultDatabaseConnectionValid}");
        sb.AppendLine($"  Scheduler DB Connection Valid: {instanceSummary.IsSchedulerDatabaseConnectionValid}");
        sb.AppendLine();
    }

    /// <summary>
    /// Picks the unit by thresholds of 1024 and 1024 * 1024 and shows one decimal: 1023 gives "1023
    /// B", 1536 gives "1.5 KB" and 5242880 gives "5.0 MB". The decimal separator follows the
    /// current culture.
    /// </summary>
    private string FormatFileSize(long bytes)
    {
        if (bytes < 1024) return $"{bytes} B";
        if (bytes < 1024 * 1024) return $"{bytes / 1024.0:F1} KB";
        return $"{bytes / 1048576.0:F1} MB";
    }
}
