/*
 * Base for install steps: it binds the task chain to InstallConfiguration and forwards the
 * never-fails flag and optional rollback step unchanged.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
    public abstract class InstallStep : TaskChainStep<InstallConfiguration>
    {
        protected InstallStep(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
