using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
///     Configuration for the scheduler service actions
/// </summary>
public class SchedulerConfiguration<T> : SOLROTIAServerConfiguration<T> where T : SOLROTIACommandArguments
{
    /// <summary>
    /// Only assigned in RefreshCurrentInstanceinformation, so SchedulerSettings must not be read
    /// before that runs.
    /// </summary>
    private Lazy<SchedulerSettings> schedulerSettings;

    /// <summary>
    ///     Configuration for the scheduler service actions
    /// </summary>
    public SchedulerConfiguration(T arguments, ILogger logger) : base(arguments, logger)
    {
    }

    /// <summary>
    ///     Settings relative to SOLROTIA scheduler service
    /// </summary>
    public SchedulerSettings SchedulerSettings => this.schedulerSettings.Value;

    /// <summary>
    ///     Refresh the CurrentInstanceinformation and recreate thecorresponding lazy.
    /// </summary>
    public override void RefreshCurrentInstanceinformation()
    {
        // Recreated before the base refresh so that anything the base rebuilds reads settings for
        // the refreshed instance.
        this.schedulerSettings = new Lazy<SchedulerSettings>(() => new SchedulerSettings(this.CurrentInstanceInformation));
        base.RefreshCurrentInstanceinformation();
    }

    protected override SchedulerServiceManager InitializeSchedulerServiceManager()
    {
        // The service manager is built from the settings of the current instance.
        return new SchedulerServiceManager(this.SchedulerSettings);
    }
}
