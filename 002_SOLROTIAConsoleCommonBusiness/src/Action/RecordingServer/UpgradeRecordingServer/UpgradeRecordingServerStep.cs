/*
 * Base for the recording server upgrade steps. It binds the generic task chain step to the upgrade
 * configuration and passes neverFails and an optional rollback step through unchanged.
 */
using Daldevel.Utils;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer
{
    abstract class UpgradeRecordingServerStep : TaskChainStep<UpgradeRecordingServerConfiguration>
    {
        protected UpgradeRecordingServerStep(UpgradeRecordingServerConfiguration configuration, bool neverFails = false, TaskChainStep<UpgradeRecordingServerConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
