/*
 * Moves each backup folder back to its service path, for every service whose path is set.
 * Directory.Move throws if the target already exists, so each service folder must be gone before
 * this step runs.
 */
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class Restore : UpdateRecordingServerStep
    {
        public Restore(UpdateRecordingServerConfiguration configuration) : base(configuration, false)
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
