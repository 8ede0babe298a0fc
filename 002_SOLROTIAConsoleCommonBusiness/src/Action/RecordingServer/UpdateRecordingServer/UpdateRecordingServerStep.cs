/*
 * Base for the update steps, fixing the configuration type and passing the neverFails flag and an
 * optional rollback step through to the generic task chain step.
 */
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer
{
    internal abstract class UpdateRecordingServerStep : TaskChainStep<UpdateRecordingServerConfiguration>
    {
        protected UpdateRecordingServerStep(UpdateRecordingServerConfiguration configuration, bool neverFails = false, TaskChainStep<UpdateRecordingServerConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
