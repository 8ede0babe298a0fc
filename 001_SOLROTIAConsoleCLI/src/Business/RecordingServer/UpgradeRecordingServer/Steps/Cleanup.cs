/*
 * Final upgrade step, built with neverFails true, that deletes the backup folders made by Backup
 * once the new version is in place.
 */
using static Daldevel.Utils.FileUtils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class Cleanup : UpgradeRecordingServerStep
    {
        public Cleanup(UpgradeRecordingServerConfiguration configuration) : base(configuration, true)
        {
        }

        protected override bool Run()
        {
            LogInfo("Cleaning up previous installation");
            // Guarded by the service path, because a null path gives the backup path "Backup", a
            // relative folder.
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                DeleteDirectory(Configuration.CollectorBackupPath, true, true, true, true);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                DeleteDirectory(Configuration.ProcessorBackupPath, true, true, true, true);
            LogDone();
            return true;
        }
    }
}
