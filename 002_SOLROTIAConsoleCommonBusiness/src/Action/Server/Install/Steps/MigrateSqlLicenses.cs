/*
 * Reads every license from the SQL data source, converts them to the 2025 format when the target
 * install version requires it, and saves the resulting list through the same service; returning
 * false fails the step, and a failed conversion stops it before anything is saved.
 */
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using SOLROTIA.Console.Common.Business.Services;
using Daldevel.Licensing;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
    internal class MigrateSqlLicenses : InstallStep
    {
        public MigrateSqlLicenses(
            InstallConfiguration configuration,
            bool neverFails = false) : base(configuration, neverFails)
        { }
        protected override bool Run()
        {
            LicenseService licenseService = new LicenseService(Configuration.DatabaseAdapter, Logger);
            var sqlLicenses = licenseService.GetAllLicensesFromSQLDataSource();

            LogInfo("Starting licenses migration...");
            if (sqlLicenses.OrEmpty().Any())
            {
                LogInfo($"Found {sqlLicenses.Count} licenses to migrate.");
            }
            // A null or empty list ends the step as a success without converting or saving
            // anything.
            if (sqlLicenses.IsNullOrEmpty())
            {
                return true;
            }
            
            // The out argument replaces sqlLicenses, so the save below writes the converted
            // licenses rather than the ones originally read.
            if (VersionHelper.Requires20251LicenseMigration(null, Configuration.Arguments.InstallVersion) &&
                !licenseService.AutoMigrateLicensesTo2025(sqlLicenses, out sqlLicenses))
            {
                LogError(UIResources.lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer);
                return false;
            }

            // A failed save is logged at info level, not as an error, and still fails the step.
            if (!licenseService.SaveLicenses(sqlLicenses))
            {
                LogInfo("Could not save licenses. Please restore your database and try again.");
                return false;
            }

            LogInfo("Done!");
            return true;
        }
    }
}
