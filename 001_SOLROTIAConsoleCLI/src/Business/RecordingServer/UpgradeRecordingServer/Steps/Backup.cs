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
        /// Moves rather than copies, so the service paths are empty afterwards. A service path that
        /// is not set is skipped; the backup targets must not exist yet, or Move throws.
        /// </summary>
        protected override bool Run()
        {
            LogInfo("Backuping current installation...");
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                Directory.Move(Configuration.CollectorServicePath, Configuration.CollectorBackupPath);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                Directory.Move(Configuration.ProcessorServicePath, Configuration.ProcessorBackupPath);
            LogDone();
            return true;
        }
    }
}
