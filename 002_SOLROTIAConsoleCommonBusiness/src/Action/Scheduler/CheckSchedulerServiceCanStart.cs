using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
/// Step to check whether start service can be performed
/// </summary>
public class CheckSchedulerServiceCanStart : TaskChainStep<SchedulerConfiguration<SOLROTIACommandArguments>>
{
    /// <summary>
    /// Step to check whether start service can be performed
    /// </summary>
    public CheckSchedulerServiceCanStart(SchedulerConfiguration<SOLROTIACommandArguments> configuration) : base(configuration)
    {
    }

    /// <summary>
    /// Called when a TaskChainStep is executed
    /// </summary>
    protected override bool Run()
    {
        // Only an instance that is present and flagged invalid fails here; a null instance passes
        // this check.
        if (this.Configuration.CurrentInstanceInformation is { IsValid: false })
        {
            throw new SolrotiaException("Current Instance is invalid");
        }

        // Starting needs an installed service; the exception carries the instance name for
        // reporting.
        if (!this.Configuration.ServiceManager.IsInstalled)
        {
            throw new SolrotiaException("Scheduler service is not installed")
            {
                InstanceName = this.Configuration.CurrentInstanceName
            };
        }

        return true;
    }
}
