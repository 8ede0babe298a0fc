/*
 * Common base for the uninstall steps. It fixes the configuration type to
 * UninstallRecordingServerConfiguration and passes the constructor options on to TaskChainStep
 * unchanged.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer
{
    internal abstract class UninstallRecordingServerStep : TaskChainStep<UninstallRecordingServerConfiguration>
    {
        /// <summary>
        /// By default a step has neverFails false and no rollback step.
        /// </summary>
        protected UninstallRecordingServerStep(UninstallRecordingServerConfiguration configuration, bool neverFails = false, TaskChainStep<UninstallRecordingServerConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
