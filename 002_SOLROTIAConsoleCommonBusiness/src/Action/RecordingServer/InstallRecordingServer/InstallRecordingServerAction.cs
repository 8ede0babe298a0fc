/*
 * Builds the install action as a fixed array of steps that all share one
 * InstallRecordingServerConfiguration, so values one step stores there are read by later steps. A
 * step built with a second constructor argument carries a paired undo step, such as deleting the
 * download or unregistering a service. A step built without one has no undo step. OnFail adds a
 * rollback notice after the base handling.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer
{
    public class InstallRecordingServerAction : BaseAction<InstallRecordingServerConfiguration>
    {
        public InstallRecordingServerAction(
            InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }


        /// <summary>
        /// Order matters here. CreateAuthenticationToken and CreateCertificate come before
        /// CreateCollectorConfigurationFile, which writes the token and certificate path they set.
        /// The app key step comes before CreateProcessorConfigurationFile, which reads the key and
        /// secret it stores.
        /// </summary>
        protected override BaseTaskChainStep[] CreateSteps(InstallRecordingServerConfiguration configuration)
        {
            return new BaseTaskChainStep[]
            {
                new Start(configuration),
                new ValidateArguments(configuration),
                new DownloadLatestVersion(configuration, new DeleteDownloadedFile(configuration)),
                new ExtractFiles(configuration, new DeleteExtractedFiles(configuration)),
                new CreateAuthenticationToken(configuration),
                new CreateOutputFolders(configuration, new DeleteOutputFolder(configuration)),
                new CreateSOLROTIAAppKey(configuration, new DeleteSOLROTIAAppKey(configuration)),
                // No need for rollback elements for that step
                new CreateCertificate(configuration),
                new SaveSOLROTIASettings(configuration, new DeactivateRecordingServer(configuration)),
                new CreateCollectorConfigurationFile(configuration),
                new CreateProcessorConfigurationFile(configuration),
                new RegisterCollectorService(configuration, new UnregisterCollectorService(configuration)),
                new RegisterProcessorService(configuration, new UnregisterProcessorService(configuration)),
                new LogoutSOLROTIA(configuration),
                new StartCollectorService(configuration),
                new StartProcessorService(configuration),
                new ShowRecordingSettings(configuration)
            };
        }


        /// <summary>
        /// This override only adds a log line after the base handler and performs no rollback work
        /// itself.
        /// </summary>
        protected override void OnFail(object sender, EventArgs e)
        {
            base.OnFail(sender, e);
            LogInfo("Recording server services installation failed. Initiating rollback...");
        }
    }
}
