/*
 * Writes the scheduler's connection string into the service's JSON config, then installs the
 * scheduler Windows service. The step is skipped when the scheduler is not requested, when the
 * service already exists, or when an existing versioned database is reused outside a SQL
 * migration.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using Newtonsoft.Json;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class InstallSchedulerService : InstallStep
{
    public InstallSchedulerService(InstallConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        // Example: InstallScheduler true, not yet installed, IsSqlMigration false and
        // ExistingDatabaseHasVersionNumber true skips the install, while the same values with
        // IsSqlMigration true install it.
        if (!Configuration.Arguments.InstallScheduler
            || Configuration.ServiceManager.IsInstalled
            || (!Configuration.Arguments.IsSqlMigration && Configuration.ExistingDatabaseHasVersionNumber))
        {
            return true;
        }

        LogInfo("Configuring service...");

        var serviceJsonConfigStore = SchedulerServiceConnectionStringDataStoreFactory.Get(Configuration.ServiceManager.Settings.SchedulerServicePath, Logger);
        // If no store is found, the connection string is not written and the install still goes
        // ahead. The config is encrypted unless DisableEncryptConfig is set.
        serviceJsonConfigStore?.SetConnectionString(!Configuration.Arguments.DisableEncryptConfig, Configuration.SchedulerConnectionString);

        LogDone();

        LogInfo("Installing Scheduler Service...");
        Configuration.ServiceManager.Install(
                    Configuration.Arguments.ServiceAccount,
                Configuration.Arguments.ServiceUserName,
                Configuration.Arguments.ServicePassword);
        LogDone();
        return true;
    }
}
