/*
 * Reads the security provider name from the console database's data source settings. For either
 * shared-password provider, it asks the user to configure a pass phrase when the encryption config
 * names a different provider or holds no pass phrase. The step only informs and always returns
 * true.
 */
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class ValidateSecurityProvider : UpgradeStep
    {
        public ValidateSecurityProvider(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Validating security provider...");

            var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(Configuration.CurrentInstanceInformation.ConsoleConnectionString, Logger);
            var settings = databaseAdapter.GetDataSourceSettings();

            // Null settings give a null name, which matches neither shared-password provider, so
            // no pass phrase check follows.
            if (NeedSecurityProviderPassPhrase(settings?.SecurityProviderName))
            {
                // A missing encryption config or provider section makes the name compare unequal
                // or the passphrase null, so the message is shown.
                if (settings?.SecurityProviderName != Configuration.EncryptionConfig?.SecurityProviderConfiguration?.SecurityProviderName || Configuration.EncryptionConfig?.SecurityProviderConfiguration?.Passphrase == null)
                {
                    LogInfo("You need to configure the security provider pass phrase. Use the \"secProvider ConfigurePassPhrase\" command.");
                }
            }

            LogDone();

            return true;
        }

        /// <summary>
        /// True for the current shared-password provider name or its legacy name.
        /// </summary>
        private bool NeedSecurityProviderPassPhrase(string settingsSecurityProviderName) => settingsSecurityProviderName == SharedPasswordSecurityProvider.ProviderName || settingsSecurityProviderName == SharedPasswordSecurityProviderLegacy.ProviderName;
    }
}
