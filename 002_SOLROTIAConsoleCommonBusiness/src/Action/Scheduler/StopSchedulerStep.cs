/*
 * Stops the scheduler service through the configuration's service manager. A service that is not
 * installed counts as success, and a failed stop is logged and reported as a false result.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
///     Step to stop SOLROTIA Scheduler service
/// </summary>
internal class StopSchedulerStep : TaskChainStep<ISchedulerConfiguration>
{
    /// <summary>
    ///     Step to stop SOLROTIA Scheduler service
    /// </summary>
    public StopSchedulerStep(ISchedulerConfiguration configuration, bool neverFails = false, TaskChainStep<ISchedulerConfiguration> rollbackStep = null) : base(configuration,
        neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        // Checked explicitly so that a missing manager gives a clear message instead of failing on
        // the property access below.
        if (this.Configuration.ServiceManager == null)
        {
            throw new NullReferenceException("ServiceManager cannot be null");
        }

        // Nothing to stop, so this returns success. This lets the step run in chains that have no
        // install check before it.
        if (!this.Configuration.ServiceManager.IsInstalled)
        {
            return true;
        }

        this.Configuration.Logger.LogInfo("Stopping scheduler service...");
        // Stop reports failure through its return value. The step turns that into false instead of
        // throwing.
        if (!this.Configuration.ServiceManager.Stop())
        {
            this.Configuration.Logger.LogError("Failed to stop service");
            return false;
        }

        this.LogDone();

        return true;
    }
}
