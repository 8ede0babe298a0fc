/*
 * Imports encryption keys from a backup file into the installation path, using the password from
 * the arguments and the default secure mode. It then stores the resulting config on the shared
 * configuration and reloads the app settings with it. Argument problems are logged and return
 * false. A null import result, reported as a wrong password, throws instead.
 */
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Exceptions;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;

public class ImportKeysStep(InstallSchedulerStandaloneConfiguration configuration) : TaskChainStep<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override bool Run()
    {
        if (!ValidateEncryptionFileArguments())
        {
            return false;
        }

        var encryptionConfig = EncryptionConfigManager.ImportKeysFromFile(Configuration.InstallationPath,
            Configuration.Arguments.BackupEncryptionKeysPath, 
            Configuration.Arguments.BackupEncryptionKeysPassword, 
            EncryptionConfigSecureModeHelper.DefaultMode);
        if (encryptionConfig is null)
        {
            throw new SolrotiaException("Unable to import key. Invalid password.");
        }

        // The assignment must come before SetAppSettings, which reads EncryptionConfig; otherwise
        // the settings would be reloaded with the old keys.
        Configuration.EncryptionConfig = encryptionConfig;
        Configuration.SetAppSettings();
        Logger.LogInfo("Keys imported");
        return true;
    }

    private bool ValidateEncryptionFileArguments()
    {
        // The path is rejected when it is whitespace, but the password below is checked only for
        // null or empty, so a password made only of spaces is accepted.
        if (string.IsNullOrWhiteSpace(Configuration.Arguments.BackupEncryptionKeysPath))
        {
            LogError("Encryption keys file must have a value");
            return false;
        }

        if (!File.Exists(Configuration.Arguments.BackupEncryptionKeysPath))
        {
            LogError("Encryption keys file doesn't exists");
            return false;
        }

        if (string.IsNullOrEmpty(Configuration.Arguments.BackupEncryptionKeysPassword))
        {
            LogError("Encryption keys password needs to have a value");
            return false;
        }

        return true;
    }
}
