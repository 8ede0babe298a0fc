/*
 * Migrates all server licenses when VersionHelper reports that going from the current to the
 * target version requires it, then saves them. The step fails without saving if any migrated
 * license lacks a JWT token, and fails if the save does not succeed. For other version pairs it
 * returns true without touching the licenses.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Services;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class ValidateLicensesJWTTokens : UpgradeStep
    {
        /// <summary>
        /// Lazy, so the service and the DatabaseAdapter it reads from the configuration are created
        /// only when Run reaches the migration path.
        /// </summary>
        private Lazy<LicenseService> licenseService;
        private LicenseService LicenseService => licenseService.Value;

        public ValidateLicensesJWTTokens(UpgradeConfiguration configuration)
            : base(configuration)
        {
            licenseService = new Lazy<LicenseService>(() =>
            {
                return new LicenseService(Configuration.DatabaseAdapter, Logger);
            });
        }

        protected override bool Run()
        {
            var requires2025LicenseMigration = VersionHelper.Requires20251LicenseMigration(Configuration.CurrentInstanceInformation.Version, Configuration.UpgradeVersion);
            if (!requires2025LicenseMigration)
            {
                return true;
            }

            var licenses = LicenseService.GetAllLicenses();

            // The migrated licenses come back as a separate list; the token check and the save
            // both use that list, not the one loaded above.
            LicenseService.AutoMigrateLicensesTo2025(licenses, out var migratedLicenses);

            if (LicenseService.HasMissingJwtTokens(migratedLicenses))
            {
                LogError(UIResources.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer);
                return false;
            }

            // Reached only when every migrated license has a token, so the save never runs on a
            // set with missing tokens.
            if (!LicenseService.SaveLicenses(migratedLicenses))
            {
                LogInfo("Could not save licenses. Please restore your database and try again.");
                return false;
            }

            LogInfo("Server licenses have been updated");

            return true;
        }
    }
}
