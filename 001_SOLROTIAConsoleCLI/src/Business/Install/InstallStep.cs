/*
 * Base for the install steps: it binds each step to the shared InstallConfiguration and its
 * logger, and logs a rollback notice when a step fails.
 */
using System;

namespace SOLROTIA.Console.CLI.Business.Install
{
    internal abstract class InstallStep : TaskChainStep
    {
        protected InstallStep(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null) : base(configuration.Logger, neverFails, rollbackStep)
        {
            this.Configuration = configuration;
        }

        protected InstallConfiguration Configuration { get; private set; }

        protected override void OnFail()
        {
            // The base failure handling runs before the notice is logged.
            base.OnFail();
            this.LogInfo("Install failed. Initiating rollback...");
        }
    }
}
