/*
 * Deletes the backup folders that Backup created, once the update has started the services again;
 * each backup is deleted only when its service path is set, the same guard Backup uses.
 */
using System.IO.Compression;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class Cleanup : UpdateRecordingServerStep
    {
        /// <summary>
        /// Passes true for the base step's neverFails parameter, unlike the other steps shown.
        /// </summary>
        public Cleanup(UpdateRecordingServerConfiguration configuration) : base(configuration, true)
        {
        }

        protected override bool Run()
        {
            LogInfo("Cleaning up previous installation");
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                FileUtils.DeleteDirectory(Configuration.CollectorBackupPath, true, true, true, true);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                FileUtils.DeleteDirectory(Configuration.ProcessorBackupPath, true, true, true, true);
            LogDone();
            
            return true;
        }
    }
}
