/*
 * Blocks an upgrade when a configured domain's functional level is below 6, but only for versions
 * VersionHelper marks for this check. Before the multi-domain migration, only the legacy domain
 * configuration is examined. After it, every domain read from the database with the encryption
 * config is examined. An exception while checking becomes a warning and a pass, so only a level
 * confirmed too low fails the step.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.Utils;
using System;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class ValidateDomainFunctionalLevel : UpgradeStep
    {
        public ValidateDomainFunctionalLevel(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var currentVersion = Configuration.CurrentInstanceInformation.Version;
            if (!VersionHelper.IsDomainFunctionalLevelNeedsToBeValidated(currentVersion))
            {
                return true;
            }

            LogInfo("Checking domains functionality level...");

            try
            {
                var domainConfigurationsValidation = AreDomainsFunctionalLevelValid(Configuration.DatabaseAdapter, Configuration.EncryptionConfig);
                if (domainConfigurationsValidation)
                {
                    LogDone();
                    return true;
                }
            }
            catch (Exception exception)
            {
                // Errors while checking are not blocking; the warning lists the supported minimum
                // so the user can check the domain by hand.
                LogWarning($"A domain configuration has been detected but the installer failed to validate the functional level: {exception.Message}." +
                    $"\nPlease note that Daldevel Server supports only domain with functional level of Windows2012R2 or higher." +
                    $"\nIf your domain doesn't meet that requirement, some errors might occur.");

                return true;
            }

            LogError("The functional level of one of your domains is too low and cannot be used as an Identity Provider.\nPlease note that you need a domain functional level of at least Windows2012R2.");

            return false;
        }

        private bool AreDomainsFunctionalLevelValid(IDatabaseAdapter databaseAdapter, EncryptionConfig encryptionConfig)
        {
            var isMultiDomainMigrationNotDone = !Configuration.IsMultiDomainMigrationDone;

            if (isMultiDomainMigrationNotDone)
            {
                // Before the migration, having no legacy domain configuration leaves nothing to
                // check, so the result is valid.
                if (!Configuration.HasLegacyDomainConfiguration)
                {
                    return true;
                }

                var domainConfigurationHelper = new DomainConfigurationHelper();
                var legacyDomain = domainConfigurationHelper.GetLegacyDomain(Configuration);
                var functionalLevel = legacyDomain?.DomainModeLevel;

                // If the legacy domain is not found, the level is null and the lifted comparison
                // yields false, so the step fails. For example, level 5 fails, and 6 or 7 pass.
                return functionalLevel >= 6;
            }

            var domainConfigurations = databaseAdapter.GetDomains(encryptionConfig).ToList();

            // No stored domains means nothing can be below the minimum.
            if (domainConfigurations.IsEmpty())
            {
                return true;
            }

            var domains = domainConfigurations.Select(domainConfiguration => domainConfiguration.ToDomain());

            // One domain below 6 is enough to return false.
            return !domains.Any(d => d.DomainModeLevel < 6);
        }
    }
}
