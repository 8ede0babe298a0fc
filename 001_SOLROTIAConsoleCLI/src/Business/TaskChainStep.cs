/*
 * Base for a chain of steps linked through NextStep. Running the first step runs the whole chain
 * by recursion, and failures unwind back through it with rollbacks. Subclasses supply Run. A step
 * flagged NeverFails counts as successful even when Run returns false or throws, so the chain
 * continues past it. Each step may own a separate rollback step, which runs only when this step or
 * any later step has failed.
 */
using System;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business
{
    internal abstract class TaskChainStep
    {
        private readonly TaskChainStep rollbackStep;

        protected TaskChainStep(ILogger logger, bool neverFails = false, TaskChainStep rollbackStep = null)
        {
            this.Logger = logger;
            this.NeverFails = neverFails;
            this.rollbackStep = rollbackStep;
        }

        public TaskChainStep NextStep { get; set; }

        protected internal bool NeverFails { get; }

        protected ILogger Logger { get; }

        /// <summary>
        /// Example: in a chain A→B→C where A and B each have a rollback, a failure in C runs B's
        /// rollback first, then A's, as the recursion unwinds. A rollback's own result is ignored,
        /// and its exceptions are only logged.
        /// </summary>
        public bool Execute()
        {
            var success = false;
            try
            {
                success = this.Run() || this.NeverFails;
                if (!success)
                {
                    this.OnFail();
                }
            }
            catch (Exception e)
            {
                success = this.NeverFails;
                this.OnException(e);
            }

            if (success && this.NextStep != null)
            {
                success &= this.NextStep.Execute();
            }

            try
            {
                if (!success)
                {
                    this.rollbackStep?.Execute();
                }
            }
            catch (Exception e)
            {
                this.OnException(e);
            }

            return success;
        }

        protected abstract bool Run();

        protected void LogDone() => this.Logger.LogInfo("Done!");

        protected void LogError(string message) => this.Logger.LogError(message);

        protected void LogInfo(string message) => this.Logger.LogInfo(message);

        protected virtual void OnException(Exception exception)
        {
            // SolrotiaException messages are meant for the user, so only the message is logged; other
            // exceptions log the full stack trace.
            if (exception is SolrotiaException)
            {
                this.Logger.LogError(exception.Message);
            }
            else
            {
                this.Logger.LogError(exception.ToString());
            }
        }

        protected virtual void OnFail()
        {
        }
    }
}
