/*
 * Runs one step of a chain, then its successor, and undoes work when the chain fails. A step
 * passes when Run returns true, or when NeverFails is set even if Run returns false or throws;
 * exceptions are logged through OnException. Only the step that itself failed raises Fail, later
 * steps are skipped, and each earlier step with a rollback step runs it on the way back. For steps
 * A, B, C where B fails: C never runs, B's rollback runs, then A's rollback, and A.Execute returns
 * false.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action;

public abstract class BaseTaskChainStep
{
    private readonly BaseTaskChainStep rollbackStep;

    protected BaseTaskChainStep(IActionConfiguration configuration, bool neverFails = false, BaseTaskChainStep rollbackStep = null)
    {
        this.Configuration = configuration;
        this.NeverFails = neverFails;
        this.rollbackStep = rollbackStep;
    }

    public event EventHandler Fail;

    public IActionConfiguration Configuration { get; }

    public BaseTaskChainStep NextStep { get; set; }

    protected ILogger Logger => this.Configuration.Logger;

    protected bool NeverFails { get; }

    public bool Execute()
    {
        bool result;
        try
        {
            result = this.Run() || this.NeverFails;
        }
        catch (Exception ex)
        {
            result = this.NeverFails;
            this.OnException(ex);
        }

        if (!result)
        {
            this.OnFail();
        }

        if (result && this.NextStep != null)
        {
            result &= this.NextStep.Execute();
        }

        try
        {
            if (!result)
            {
                this.rollbackStep?.Execute();
            }
        }
        catch (Exception ex)
        {
            // A throwing rollback is logged and leaves the result already decided unchanged.
            this.OnException(ex);
        }

        return result;
    }

    protected void LogDone()
    {
        this.Logger.LogInfo("Done!");
    }

    protected void LogError(Exception ex)
    {
        this.Logger.LogError(ex);
    }

    protected void LogError(string message)
    {
        this.Logger.LogError(message);
    }

    protected void LogInfo(string message)
    {
        this.Logger.LogInfo(message);
    }

    protected void LogWarning(string message)
    {
        this.Logger.LogWarning(message);
    }

    protected virtual void OnException(Exception exception)
    {
        this.Logger.LogError(exception);
    }

    protected virtual void OnFail()
    {
        this.Fail?.Invoke(this, EventArgs.Empty);
    }

    protected abstract bool Run();
}
