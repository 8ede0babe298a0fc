/*
 * Moves each set service folder to its backup path, so the original collector and processor paths
 * no longer exist when the new files arrive and the old files stay intact. The update action
 * attaches Restore as this step's rollback, and Cleanup later deletes these backups.
 */
using System.IO;
using System.ServiceProcess;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class Backup : UpdateRecordingServerStep
    {
        /// <summary>
        /// The rollback step is optional; the update action passes a Restore step here.
        /// </summary>
        public Backup(UpdateRecordingServerConfiguration configuration, UpdateRecordingServerStep rollbackStep = null) : base(
            configuration, rollbackStep: rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Backuping current installation...");
            // Directory.Move fails if the backup folder already exists. A service that is not
            // registered has no path and is skipped.
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                Directory.Move(Configuration.CollectorServicePath, Configuration.CollectorBackupPath);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                Directory.Move(Configuration.ProcessorServicePath, Configuration.ProcessorBackupPath);
            LogDone();

            return true;
        }
    }
}
