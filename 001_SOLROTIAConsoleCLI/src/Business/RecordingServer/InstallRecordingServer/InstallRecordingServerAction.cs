/*
 * Builds the ordered step list for the recording server install action. Every step is built with
 * the same configuration instance, so all steps share one object. The array order fixes where each
 * step sits in the chain.
 */
using SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer
{
    class InstallRecordingServerAction : BaseAction<InstallRecordingServerConfiguration>
    {
        public InstallRecordingServerAction(InstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Seven entries get a second step as a constructor argument: the download, the extraction,
        /// the output folders, the app key, the saved settings and the two service registrations.
        /// CreateCertificate is passed null in that position. The remaining entries pass no second
        /// step at all.
        /// </summary>
        protected override TaskChainStep[] CreateSteps(InstallRecordingServerConfiguration configuration)
        {
            var returnValue = new TaskChainStep[]
            {
                new Start(configuration),
                new ArgumentWizard(configuration),
                new ValidateArguments(configuration),
                new DownloadLatestVersion(
                    configuration,
                    new DeleteDownloadedFile(configuration)),
                new ExtractFiles(
                    configuration,
                    new DeleteExtractedFiles(configuration)),
                new CreateAuthenticationToken(configuration),
                new CreateOutputFolders(
                    configuration,
                    new DeleteOutputFolder(configuration)),
                new CreateSOLROTIAAppKey(
                    configuration,
                    new DeleteSOLROTIAAppKey(configuration)),
                new CreateCertificate(configuration, null),
                new SaveSOLROTIASettings(
                    configuration,
                    new DeactivateRecordingServer(configuration)),
                new CreateCollectorConfigurationFile(configuration),
                new CreateProcessorConfigurationFile(configuration),
                new RegisterCollectorService(
                    configuration,
                    new UnregisterCollectorService(configuration)),
                new RegisterProcessorService(
                    configuration,
                    new UnregisterProcessorService(configuration)),
                new LogoutSOLROTIA(configuration),
                new StartCollectorService(configuration),
                new StartProcessorService(configuration),
                new ShowRecordingSettings(configuration)
            };

            return returnValue;
        }
    }
}
