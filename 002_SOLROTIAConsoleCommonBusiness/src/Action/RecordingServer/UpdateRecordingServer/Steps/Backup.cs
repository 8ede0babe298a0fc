using System.IO;
using System.ServiceProcess;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    /// <summary>
    /// Moves both service folders aside so the new files extract into empty paths; Restore is its
    /// rollback.
    /// </summary>
    internal class Backup : UpdateRecordingServerStep
    {
        public Backup(UpdateRecordingServerConfiguration configuration, UpdateRecordingServerStep rollbackStep = null) : base(
            configuration, rollbackStep: rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Backuping current installation...");
            // Directory.Move fails if the backup folder already exists.
            Directory.Move(Configuration.CollectorServicePath, Configuration.CollectorBackupPath);
            Directory.Move(Configuration.ProcessorServicePath, Configuration.ProcessorBackupPath);
            LogDone();

            return true;
        }
    }
}
