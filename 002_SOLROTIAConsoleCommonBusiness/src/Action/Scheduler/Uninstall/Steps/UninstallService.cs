/*
 * Uninstalls the scheduler service and then removes its service record from the database. The id
 * for that record is read from the appsettings file found next to the service executable. A
 * service that is not installed throws at once. Any failure during the database cleanup is logged
 * and rethrown, and by then the service is already uninstalled.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;

/// <summary>
///     Step to uninstall SOLROTIA Scheduler
/// </summary>
internal class UninstallService<T> : TaskChainStep<T> where T : IUninstallServiceConfiguration, IActionConfiguration
{
    /// <summary>
    ///     Step to uninstall SOLROTIA Scheduler
    /// </summary>
    public UninstallService(T configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        // Unlike the stop step, a missing service here is an error, and the exception carries the
        // instance name.
        if (!this.Configuration.ServiceManager.IsInstalled)
        {
            throw new SolrotiaException("Scheduler service is not installed.")
            {
                InstanceName = this.Configuration.CurrentInstanceName
            };
        }

        // Uninstall runs before the cleanup. If the cleanup later fails, the service is gone but
        // its database record may remain.
        this.Configuration.ServiceManager.Uninstall();

        this.LogInfo("Done");

        try
        {
            // Only the appsettings-based store exposes the file that holds the scheduler id. Any
            // other store, or null, skips the record deletion and still logs Done.
            ISchedulerServiceConnectionStringDataStore serviceConnectionStringDataStore = SchedulerServiceConnectionStringDataStoreFactory.Get(this.Configuration.ServiceManager.Settings.SchedulerServicePath, this.Logger);
            if (this.Configuration != null && serviceConnectionStringDataStore is AppSettingsSchedulerServiceConnectionStringDataStore solrotia4SchedulerServiceDataStore)
            {
                AppSettingsSchedulerIdDataStore appSettingsSchedulerIdDataStore = new AppSettingsSchedulerIdDataStore(this.Logger, solrotia4SchedulerServiceDataStore.AppSettingsConnectionStringDataStore.FileName);
                AppSettingsFile schedulerAppSettings = appSettingsSchedulerIdDataStore.ReadAppSettingsFile();
                // Deletion needs a file that was read, an id that is present and an id that is not
                // Guid.Empty. Otherwise no database call is made.
                if (schedulerAppSettings?.SchedulerID is { } schedulerId && schedulerId != Guid.Empty)
                {
                    this.Configuration.DatabaseAdapter.DeleteServiceById(schedulerId);
                }
            }

            this.Logger.LogInfo("Done");
        }
        catch (Exception e)
        {
            // The bare throw rethrows the exception with its original stack, after the error has
            // been logged.
            this.Logger.LogError(e);
            throw;
        }

        return true;
    }
}
