/*
 * Rollback for Backup: it moves each backup folder back to its service folder and skips a service
 * whose path is unset. Directory.Move throws when the destination exists, so the service folder
 * must be gone first.
 */
using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class Restore : UpgradeRecordingServerStep
    {
        public Restore(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Restoring backuped installation...");
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                Directory.Move(Configuration.CollectorBackupPath, Configuration.CollectorServicePath);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                Directory.Move(Configuration.ProcessorBackupPath, Configuration.ProcessorServicePath);
            LogDone();
            return true;
        }
    }
}
