/*
 * Fetches a recovery kit stored as a base64-encoded zip in an Azure Key Vault secret and writes it
 * out as a zip named after the secret under the configured recovery kit path. It works through a
 * fixed folder under the system temp path. That folder is created first and deleted afterwards
 * whether or not the download succeeded. When the download location is Local, the step does
 * nothing and succeeds.
 */
using Azure.Security.KeyVault.Secrets;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using Daldevel.Utils;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps;

internal class DownloadRecoveryKit : TaskChainStep<DownloadRecoveryKitConfiguration>
{
    public DownloadRecoveryKit(DownloadRecoveryKitConfiguration configuration) : base(configuration, false, null)
    {
    }

    private string RecoveryKitFilePath => this.Configuration.RecoveryKitPath;

    private string RecoveryKitTempFolder => Path.Combine(Path.GetTempPath(), "temp_recovery_kit");

    protected override bool Run()
    {
        if (this.Configuration.RecoveryKitDownloadLocation == RecoveryKitSaveLocation.Local)
        {
            return true;
        }

        try
        {
            FileUtils.EnsureDirectoryExists(this.RecoveryKitTempFolder);
        }
        catch (Exception)
        {
            LogError($"Unable to create temporary folder : {RecoveryKitTempFolder}");
            return false;
        }

        var destinationFile = FileUtils.GetFullPath(this.RecoveryKitFilePath);
        // A path with an extension is treated as a file, so its parent directory is created. For
        // example, C:\kits\kit.zip creates C:\kits, while C:\kits is created as is.
        FileUtils.EnsureDirectoryExists(Path.HasExtension(destinationFile) ? Path.GetDirectoryName(destinationFile) : destinationFile);

        var downloadSuccess = true;

        if (this.Configuration.RecoveryKitDownloadLocation == RecoveryKitSaveLocation.AzureKeyVault)
        {
            downloadSuccess = this.DownloadFromAzureKeyVault();
        }

        LogDone();
        return downloadSuccess;
    }

    private void BuildZip(string secretValue)
    {
        // convert string to stream
        using MemoryStream stream = new(Convert.FromBase64String(secretValue));
        // The secret's archive is unpacked into the temp folder and then repacked from there, so
        // the output zip contains exactly the entries the secret held.
        using (ZipArchive archive = new(stream, ZipArchiveMode.Read))
        {
            archive.ExtractToDirectory(RecoveryKitTempFolder);
        }

        ZipFile.CreateFromDirectory(RecoveryKitTempFolder, FileHelper.BuildFilePath(this.RecoveryKitFilePath, $"{this.Configuration.AzureKeyVaultSecretName}.zip"));
    }

    private bool DownloadFromAzureKeyVault()
    {
        try
        {
            // Task.Run(...).Result blocks until the secret arrives, and any failure arrives
            // wrapped in an AggregateException. The catch below turns every exception into a
            // logged error and a false result.
            var backups = Task.Run(this.GetFromAzureKeyVault).Result;
            this.BuildZip(backups.Value);
            return true;
        }
        catch (Exception ex)
        {
            LogError(RecoveryKitHelper.GetExceptionMessage(ex));
            return false;
        }
        finally
        {
            // The delete runs in finally so the next run starts with no leftover files in the
            // shared temp folder.
            FileUtils.DeleteDirectory(RecoveryKitTempFolder);
        }
    }

    private async Task<KeyVaultSecret> GetFromAzureKeyVault()
    {
        return await AzureKeyVaultManager.Get(Configuration.AzureTenantID, Configuration.AzureClientID, Configuration.AzureClientSecret, Configuration.AzureKeyVaultUri).GetSecret(this.Configuration.AzureKeyVaultSecretName);
    }
}
