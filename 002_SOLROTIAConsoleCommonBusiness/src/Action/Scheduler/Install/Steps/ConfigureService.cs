using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Configures the installed Scheduler Service.
/// </summary>
public class ConfigureService(IInstallSchedulerConfiguration configuration) : TaskChainStep<IInstallSchedulerConfiguration>(configuration, neverFails: true)
{
    /// <inheritdoc />
    protected override bool Run()
    {
        // This step is built with neverFails set to true, so a failure here does not stop the
        // chain.
        LogInfo("Configuring service...");

        // The factory may return null. In that case no connection string is written, but the
        // service is still recorded as installed below.
        var store = SchedulerServiceConnectionStringDataStoreFactory.Get(Configuration.ServiceManager.Settings.SchedulerServicePath, Logger);
        store?.SetConnectionString(Configuration.EncryptConfigFile, Configuration.SchedulerConnectionString);

        // This is an upsert, so running the install again updates the existing row for this app id
        // instead of adding a duplicate.
        Configuration.DatabaseAdapter.UpsertService(Configuration.SchedulerAppId, ServiceType.Scheduler, Status.Installed);
        return true;
    }

}
