using System;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
///     Step to start SOLROTIA Scheduler service
/// </summary>
internal class StartSchedulerStep : TaskChainStep<ISchedulerConfiguration>
{
    /// <summary>
    ///     Step to start SOLROTIA Scheduler service
    /// </summary>
    public StartSchedulerStep(ISchedulerConfiguration configuration, bool neverFails = false, TaskChainStep<ISchedulerConfiguration> rollbackStep = null) : base(configuration,
        neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        // A missing manager is treated as a configuration error, not as a step failure.
        if (this.Configuration.ServiceManager == null)
        {
            throw new NullReferenceException("ServiceManager cannot be null");
        }

        // An instance without a scheduler has nothing to start (the start action checks
        // installation beforehand with CheckSchedulerServiceCanStart).
        if (!this.Configuration.ServiceManager.IsInstalled)
        {
            return true;
        }

        this.Configuration.Logger.LogInfo("Starting scheduler service...");
        // A failed start makes the step fail instead of throwing.
        if (!this.Configuration.ServiceManager.Start())
        {
            this.Configuration.Logger.LogError("Failed to start service");
            return false;
        }

        this.LogDone();

        return true;
    }
}
