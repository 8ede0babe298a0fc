/*
 * Defines the uninstall as a fixed chain of steps that all share one configuration object. The
 * earlier steps fill in that configuration and the later steps read from it.
 */
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer
{
    public class UninstallRecordingServerAction : BaseAction<UninstallRecordingServerConfiguration>
    {
        public UninstallRecordingServerAction(UninstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override BaseTaskChainStep[] CreateSteps(UninstallRecordingServerConfiguration configuration)
        {
            // Order matters: detection must precede every step that reads its results, and the
            // services are stopped and unregistered before their folders are deleted.
            return new BaseTaskChainStep[]
            {
                new Start(configuration),
                new GetInstallationInformation(configuration),
                new StopRecordingServer(configuration),
                new UnregisterServices(configuration),
                new DeleteInstallationFiles(configuration),
                new DeleteOutputFiles(configuration)
            };
        }

        protected override void OnFail(object sender, EventArgs e)
        {
            // The base failure handling runs first, and then the uninstall-specific message is
            // logged.
            base.OnFail(sender, e);
            LogInfo("Recording server services uninstallation failed.");
        }
    }
}
