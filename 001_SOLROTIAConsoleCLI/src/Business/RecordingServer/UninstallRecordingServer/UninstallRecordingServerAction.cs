/*
 * Builds the uninstall step list over one shared configuration. Installation information is
 * gathered first because every later step reads the installed flags and paths it stores. Services
 * are stopped and unregistered before their folders are deleted, and the output folders go last.
 */
using SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer
{
    class UninstallRecordingServerAction : BaseAction<UninstallRecordingServerConfiguration>
    {
        public UninstallRecordingServerAction(
            UninstallRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override TaskChainStep[] CreateSteps(
            UninstallRecordingServerConfiguration configuration)
        {
            var returnValue = new TaskChainStep[]
            {
                new Start(configuration),
                new GetInstallationInformation(configuration),
                new StopRecordingServer(configuration),
                new UnregisterServices(configuration),
                new DeleteInstallationFiles(configuration),
                new DeleteOutputFiles(configuration)
            };

            return returnValue;
        }
    }
}
