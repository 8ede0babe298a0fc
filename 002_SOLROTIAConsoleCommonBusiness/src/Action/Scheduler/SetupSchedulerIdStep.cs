/*
 * Makes sure the scheduler has a usable id in its appsettings file and stores that id on the
 * configuration as SchedulerAppId. The data store is found from the service executable path. Only
 * an appsettings-based store is handled; any other store ends the step with success and changes
 * nothing.
 */
using System;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
/// Step to ensure Scheduler App Id is setup
/// </summary>
public class SetupSchedulerIdStep : TaskChainStep<ISchedulerConfiguration>
{
    /// <inheritdoc />
    public SetupSchedulerIdStep(ISchedulerConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    /// <inheritdoc />
    protected override bool Run()
    {
        // The type pattern fails both for a null result and for any other store type, so those
        // cases return true without reading or writing an id.
        if (SchedulerServiceConnectionStringDataStoreFactory.Get(this.Configuration.ServiceManager.Settings.SchedulerServicePath, this.Logger) is not AppSettingsSchedulerServiceConnectionStringDataStore dataStore)
        {
            return true;
        }

        this.LogInfo("Ensure Scheduler App Id is set...");

        // Points the id store at the same appsettings file that the connection-string store reads.
        AppSettingsSchedulerIdDataStore agentIdDataStore = new AppSettingsSchedulerIdDataStore(this.Logger, dataStore.AppSettingsConnectionStringDataStore.FileName);
        AppSettingsFile appSettingsFile = agentIdDataStore.ReadAppSettingsFile();

        // If the id is missing or empty, SetSchedulerID is called and its return value becomes
        // SchedulerAppId. Otherwise the stored id is reused. An empty stored id first deletes
        // every Scheduler-type service record.
        if (appSettingsFile.SchedulerID.HasValue)
        {
            if (appSettingsFile.SchedulerID.Value == Guid.Empty)
            {
                this.Configuration.DatabaseAdapter.DeleteServicesByType(ServiceType.Scheduler);
            }
        }

        // Set SchedulerID
        this.Configuration.SchedulerAppId = !appSettingsFile.SchedulerID.HasValue || appSettingsFile.SchedulerID.Value == Guid.Empty ? agentIdDataStore.SetSchedulerID() : appSettingsFile.SchedulerID.Value;
        
        this.LogDone();

        return true;
    }
}
