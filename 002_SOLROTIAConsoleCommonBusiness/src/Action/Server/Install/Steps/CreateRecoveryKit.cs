using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Azure.Identity;
using Azure.Security.KeyVault.Secrets;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.Utils;
using Newtonsoft.Json.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

/// <summary>
/// Writes a recovery kit: a zip holding the install response file (server_install.json) and
/// the password-protected keys (EncryptionKeys.bin) at its root, as the download form reads it
/// back. Saved as a local file, or as a Key Vault secret holding the zip in Base64, which
/// DownloadRecoveryKit turns back into the zip.
/// </summary>
internal class CreateRecoveryKit : TaskChainStep<IGenerateRecoveryKitConfiguration>
{
    public const string EncryptionKeysFileName = "EncryptionKeys.bin";

    public const string RecoveryKitTagName = "RecoveryKit";

    public const string ResponseFileName = "server_install.json";

    /// <param name="mandatory">True when the kit is the job itself (generate-kit), so a failure fails the action; in an
    /// install the kit comes last and a failure is logged without undoing the install.</param>
    public CreateRecoveryKit(IGenerateRecoveryKitConfiguration configuration, bool mandatory = false) : base(configuration, !mandatory)
    {
    }

    protected override bool Run()
    {
        // An install told to save no kit skips the step.
        if (!Configuration.CreateRecoveryKit)
        {
            return true;
        }

        LogInfo("Creating recovery kit...");
        var installArguments = Configuration.InstallArguments;
        string installationPath = installArguments.GetSolrotiaFullPath();
        string serverName = string.IsNullOrWhiteSpace(installArguments.SOLROTIAServerName) ? Path.GetFileName(installationPath.TrimEnd(Path.DirectorySeparatorChar)) : installArguments.SOLROTIAServerName;
        string kitFileName = RecoveryKitHelper.GetFileName(serverName);

        byte[] kit = BuildKit(installationPath);

        if (Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.AzureKeyVault)
        {
            // Key Vault names take letters, digits and dashes only.
            string secretName = new string(Path.GetFileNameWithoutExtension(kitFileName).Select(c => char.IsLetterOrDigit(c) ? c : '-').ToArray());
            try
            {
                var client = new SecretClient(new Uri(Configuration.AzureKeyVaultUri), new ClientSecretCredential(Configuration.AzureTenantID, Configuration.AzureClientID, Configuration.AzureClientSecret));
                var secret = new KeyVaultSecret(secretName, Convert.ToBase64String(kit));
                // The tag tells kits apart from the vault's other secrets when they are listed
                // for download.
                secret.Properties.ContentType = "application/zip";
                secret.Properties.Tags[RecoveryKitTagName] = bool.TrueString;
                client.SetSecret(secret);
            }
            catch (Exception ex)
            {
                LogError(RecoveryKitHelper.GetExceptionMessage(ex));
                return false;
            }

            LogInfo($"Recovery kit saved in Azure Key Vault as the secret '{secretName}'.");
        }
        else
        {
            string destination = Path.GetFullPath(Configuration.RecoveryKitPath);
            Directory.CreateDirectory(Path.HasExtension(destination) ? Path.GetDirectoryName(destination) : destination);
            string kitFilePath = FileHelper.BuildFilePath(destination, kitFileName);
            File.WriteAllBytes(kitFilePath, kit);
            LogInfo($"Recovery kit saved in {kitFilePath}");
        }

        LogDone();
        return true;
    }

    /// <summary>
    /// The kit's files are made in a folder of their own, zipped in memory, and the folder is
    /// removed whatever happens.
    /// </summary>
    private byte[] BuildKit(string installationPath)
    {
        string kitFolder = Path.Combine(Path.GetTempPath(), "recovery_kit_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(kitFolder);
        try
        {
            EncryptionConfigManager.ExportKeysToFile(installationPath, Path.Combine(kitFolder, EncryptionKeysFileName), Configuration.EncryptionKeysPassword, new EncryptionKeysExportInfo());
            File.WriteAllText(Path.Combine(kitFolder, ResponseFileName), GetResponseFile());

            using var stream = new MemoryStream();
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.GetFiles(kitFolder))
                {
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }

            return stream.ToArray();
        }
        finally
        {
            FileUtils.DeleteDirectory(kitFolder);
        }
    }

    /// <summary>
    /// The install command of the instance, as a response file. Passwords are written only when asked for, and then
    /// the keys password too, so an install from the kit can import the keys as it is.
    /// </summary>
    private string GetResponseFile()
    {
        bool includePassword = Configuration.RecoveryKitResponseTypeIncludePassword;
        var response = JObject.Parse(Configuration.InstallArguments.ToJson(true, includePassword));
        // The kit is read back as an install command whatever command created it.
        if (string.IsNullOrEmpty((string)response["command"]))
        {
            response["command"] = "server install";
        }

        if (includePassword)
        {
            response["imported-keys-password"] = Configuration.EncryptionKeysPassword;
        }

        return response.ToString();
    }
}
