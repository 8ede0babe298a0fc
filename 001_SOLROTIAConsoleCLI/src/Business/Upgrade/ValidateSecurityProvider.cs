/*
 * Checks whether the console database uses a shared password security provider. If it does, the
 * step warns when the local encryption config names a different provider or lacks a pass phrase.
 * It only logs and always succeeds, so a missing pass phrase never stops the upgrade.
 */
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class ValidateSecurityProvider : UpgradeStep
    {
        public ValidateSecurityProvider(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Validating security provider...");

            DataSourceSettings dataSourceSettings = DatabaseAdapterFactory
                .GetDatabaseAdapter(this.Configuration.Instance.ConsoleConnectionString, this.Logger)
                .GetDataSourceSettings();

            if (this.NeedSecurityProviderPassPhrase(dataSourceSettings?.SecurityProviderName))
            {
                // A config naming another provider, or none, leads to the hint. A missing config
                // also leads to it, because the null-conditional reads give a null pass phrase.
                if (dataSourceSettings?.SecurityProviderName != this.Configuration.EncryptionConfig?.SecurityProviderConfiguration?.SecurityProviderName ||
                    this.Configuration.EncryptionConfig?.SecurityProviderConfiguration?.Passphrase == null)
                {
                    this.LogInfo("You need to configure the security provider pass phrase. Use the \"secProvider ConfigurePassPhrase\" command.");
                }
            }

            this.LogDone();
            return true;
        }

        private bool NeedSecurityProviderPassPhrase(string settingsSecurityProviderName) =>
            settingsSecurityProviderName == SharedPasswordSecurityProvider.ProviderName ||
            settingsSecurityProviderName == SharedPasswordSecurityProviderLegacy.ProviderName;
    }
}
