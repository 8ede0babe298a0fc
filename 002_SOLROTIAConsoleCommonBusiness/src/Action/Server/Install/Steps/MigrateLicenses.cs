/*
 * Migrates stored licenses when an existing database is upgraded. Licenses are read from the SQL
 * data source during a SQL migration and from the normal source otherwise. When the target install
 * version requires the 2025 license migration, the licenses are converted before saving. If that
 * conversion reports failure, the step fails and logs that some licenses lack JWT tokens.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Services;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class MigrateLicenses : InstallStep
{
    public MigrateLicenses(InstallConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        // A database without a version number is treated as new, so there is nothing to migrate.
        if (!Configuration.ExistingDatabaseHasVersionNumber)
        {
            return true;
        }

        LogInfo("Starting licenses migration...");

        var licenseService = new LicenseService(Configuration.DatabaseAdapter, Logger);

        var licenses = Configuration.Arguments.IsSqlMigration
            ? licenseService.GetAllLicensesFromSQLDataSource()
            : licenseService.GetAllLicenses();

        if (licenses.IsNullOrEmpty())
        {
            LogInfo("No licenses to migrate.");
            return true;
        }

        LogInfo($"Found {licenses.Count} licenses to migrate.");
        // When the conversion succeeds, AutoMigrateLicensesTo2025 replaces licenses with the
        // converted list through its out argument, and that list is what gets saved.
        if (VersionHelper.Requires20251LicenseMigration(null, Configuration.Arguments.InstallVersion) && !licenseService.AutoMigrateLicensesTo2025(licenses, out licenses))
        {
            LogError(Daldevel.RemoteDesktopManager.Properties.UIResources.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer);
            return false;
        }

        // A failed save is logged as info rather than as an error, but it still fails the step.
        if (!licenseService.SaveLicenses(licenses))
        {
            LogInfo("Could not save licenses. Please restore your database and try again.");
            return false;
        }

        LogInfo("Done!");

        return true;
    }
}
