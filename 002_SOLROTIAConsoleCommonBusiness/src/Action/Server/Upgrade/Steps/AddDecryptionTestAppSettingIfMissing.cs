/*
 * Ensures the app settings table holds a "DecryptionTest" entry, creating one with encryption
 * turned on when none exists. The encryption config is read from the installation path and passed
 * to both the read and the save, so the new entry is stored with the same encryption settings used
 * to load the existing ones.
 */
using System;
using System.Linq;
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class AddDecryptionTestAppSettingIfMissing : UpgradeStep
{
    public AddDecryptionTestAppSettingIfMissing(UpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<UpgradeConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        LogInfo("Ensure decryption test is in place...");

        var encryptionConfig = EncryptionConfigManager.GetConfig(Configuration.InstallationPath);
        // The name match is an exact, case-sensitive comparison, so an entry stored under a
        // differently cased name is treated as missing.
        var appSettingDecryptionTest = Configuration.DatabaseAdapter.GetAppSettings(encryptionConfig).FirstOrDefault(appSetting => appSetting.Name == "DecryptionTest");

        if (appSettingDecryptionTest == null)
        {
            var newAppSetting = new Business.Database.AppSetting
                { Name = "DecryptionTest", Value = "Encrypted string", Encrypt = true };
            // Only the single new setting is passed in, and an existing entry is never rewritten.
            // The step returns true whether or not a row was added.
            Configuration.DatabaseAdapter.SaveAppSettings(new[] { newAppSetting }, encryptionConfig);
        }

        LogDone();

        return true;
    }
}
