/*
 * Builds the upgrade step list over one shared configuration. Each step that changes the
 * installation is paired with a step that reverses it: StopServer with StartServer, Backup with
 * Restore, and ExtractFiles with DeleteExtractedFiles.
 */
using SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer
{
    class UpgradeRecordingServerAction : BaseAction<UpgradeRecordingServerConfiguration>
    {
        public UpgradeRecordingServerAction(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override TaskChainStep[] CreateSteps(UpgradeRecordingServerConfiguration configuration)
        {
            // Order matters. GetInstallationInformation comes first because every later step reads
            // the folders it stores. Backup moves the service folders away before ExtractFiles
            // fills new ones, and RestoreConfigurations reads the backups, so it precedes Cleanup,
            // which deletes them.
            var returnValue = new TaskChainStep[]
            {
                new Start(configuration),
                new GetInstallationInformation(configuration),
                new StopServer(configuration, new StartServer(configuration)),
                new Backup(configuration, new Restore(configuration)),
                new DownloadLatestVersion(configuration),
                new ExtractFiles(configuration, new DeleteExtractedFiles(configuration)),
                new RestoreConfigurations(configuration),
                new StartServer(configuration),
                new Cleanup(configuration)
            };

            return returnValue;
        }

        private class Fail : UpgradeRecordingServerStep
        {
            public Fail(UpgradeRecordingServerConfiguration configuration) : base(configuration) { }

            protected override bool Run()
            {
                System.Console.WriteLine("Rollback ?");
                return !System.Console.ReadLine().StartsWith("y");
            }
        }
    }
}
