/*
 * Builds a chain of steps from a configuration and runs it: the subclass supplies the steps, they
 * are linked in array order, and running the first step runs the rest through each step's
 * forwarding to NextStep.
 */
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action;

public abstract class BaseAction<T>: IConsoleAction where T: IActionConfiguration
{
    private readonly T configuration;

    protected BaseAction(T configuration)
    {
        this.configuration = configuration;
    }

    public bool Execute()
    {
        // An action with no steps counts as successful.
        return GetFirstStep()?.Execute() ?? true;
    }

    protected BaseTaskChainStep GetFirstStep()
    {
        var steps = this.CreateSteps(this.configuration);

        if (ArrayUtils.IsNullOrEmpty(steps))
        {
            return null;
        }

        BaseTaskChainStep previousStep = null;
        // Each step reports its own failure to OnFail, which logs FailedActionMessage; that
        // message is empty unless a subclass overrides it.
        foreach (var step in steps)
        {
            step.Fail += this.OnFail;

            if (previousStep != null)
            {
                previousStep.NextStep = step;
            }

            previousStep = step;
        }

        return steps[0];
    }

    protected void LogInfo(string message)
    {
        this.configuration.Logger.LogInfo(message);
    }

    protected virtual void OnFail(object sender, EventArgs e)
    {
        this.LogInfo(this.FailedActionMessage);
    }

    public virtual string FailedActionMessage => string.Empty;

    protected abstract BaseTaskChainStep[] CreateSteps(T configuration);
}
