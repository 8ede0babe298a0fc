/*
 * Upgrade step that moves each installed service folder aside to its backup path. The backup path
 * is the service path with "Backup" appended, so C:\Rec\Collector becomes C:\Rec\CollectorBackup.
 */
using System;
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class Backup : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Backup" /> class.
        /// Backup step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public Backup(UpgradeRecordingServerConfiguration configuration, UpgradeRecordingServerStep rollbackStep = null) : base(configuration, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Backuping current installation...");

            // A service with no recorded path is skipped. Directory.Move throws if the backup
            // folder already exists.
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                Directory.Move(Configuration.CollectorServicePath, Configuration.CollectorBackupPath);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                Directory.Move(Configuration.ProcessorServicePath, Configuration.ProcessorBackupPath);

            LogDone();
            return true;
        }
    }
}
