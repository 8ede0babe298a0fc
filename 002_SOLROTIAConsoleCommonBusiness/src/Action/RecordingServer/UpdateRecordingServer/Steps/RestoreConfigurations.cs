/*
 * Copies earlier configuration files from the backup folders into the current service folders. For
 * the collector these are collector.cfg and any top-level PFX certificates, and for the processor
 * it is processor.cfg. A service is handled only when its path is set, and existing files with the
 * same name are overwritten.
 */
using System.Collections.Generic;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class RestoreConfigurations : UpdateRecordingServerStep
    {
        public RestoreConfigurations(UpdateRecordingServerConfiguration configuration) : base(configuration, false)
        {
        }


        protected override bool Run()
        {
            LogInfo("Restoring configuration files");
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
            {
                RestoreCollectorConfiguration();
                RestoreCollectorCertificate();
            }
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
            {
                RestoreProcessorConfiguration();
            }
            LogDone();
            return true;
        }

        private void RestoreCollectorCertificate()
        {
            // Copies every .pfx file at the top of the backup folder and keeps its file name.
            // Directory.EnumerateFiles throws if the backup folder does not exist.
            IEnumerable<string> certificates = Directory.EnumerateFiles(Configuration.CollectorBackupPath, "*.pfx",
                SearchOption.TopDirectoryOnly);

            foreach (string certificate in certificates)
            {
                string dest = Path.Combine(Configuration.CollectorServicePath, Path.GetFileName(certificate));
                File.Copy(certificate, dest, true);
            }
        }

        private void RestoreCollectorConfiguration()
        {
            string backupPath = Path.Combine(Configuration.CollectorBackupPath, "collector.cfg");
            string path = Path.Combine(Configuration.CollectorServicePath, "collector.cfg");

            // A missing backup configuration is skipped silently, which leaves any file already in
            // the service folder untouched.
            if (File.Exists(backupPath))
            {
                File.Copy(backupPath, path, true);
            }
        }

        private void RestoreProcessorConfiguration()
        {
            string backupPath = Path.Combine(Configuration.ProcessorBackupPath, "processor.cfg");
            string path = Path.Combine(Configuration.ProcessorServicePath, "processor.cfg");

            if (File.Exists(backupPath))
            {
                File.Copy(backupPath, path, true);
            }
        }
    }
}
