using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class Backup : UpgradeRecordingServerStep
    {
        public Backup(UpgradeRecordingServerConfiguration configuration, TaskChainStep rollbackStep = null) :
            base(configuration, rollbackStep: rollbackStep)
        {
        }

        /// <summary>
        /// Moves rather than copies, so the service paths are empty afterwards. Both service paths
        /// must be set, and the backup targets must not exist yet, or Move throws.
        /// </summary>
        protected override bool Run()
        {
            LogInfo("Backuping current installation...");
            Directory.Move(Configuration.CollectorServicePath, Configuration.CollectorBackupPath);
            Directory.Move(Configuration.ProcessorServicePath, Configuration.ProcessorBackupPath);
            LogDone();
            return true;
        }
    }
}
