/*
 * Upgrade step that copies saved settings from each backup folder into the matching service
 * folder. The collector gets collector.cfg and every top-level .pfx file, and the processor gets
 * processor.cfg. Existing files in the service folder are overwritten, and a cfg missing from the
 * backup is skipped.
 */
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class RestoreConfigurations : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreConfigurations" /> class.
        /// Restoring step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public RestoreConfigurations(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            LogInfo("Restoring configuration files");

            // A null service path skips that service. The backup path is never null here, because
            // null plus "Backup" gives the string "Backup".
            if (Configuration.CollectorBackupPath != null && Configuration.CollectorServicePath != null)
            {
                RestoreCollectorConfiguration();
                RestoreCollectorCertificate();
            }
            if (Configuration.ProcessorBackupPath != null && Configuration.ProcessorServicePath != null)
            {
                RestoreProcessorConfiguration();
            }

            LogDone();

            return true;
        }

        private void RestoreCollectorCertificate()
        {
            // Only certificates directly inside the backup folder are copied, not those in
            // subfolders. EnumerateFiles throws if the backup folder is missing.
            foreach (var cert in Directory.EnumerateFiles(Configuration.CollectorBackupPath, "*.pfx", SearchOption.TopDirectoryOnly))
            {
                var destFile = Path.Combine(Configuration.CollectorServicePath, Path.GetFileName(cert));
                File.Copy(cert, destFile, true);
            }
        }

        private void RestoreCollectorConfiguration()
        {
            var backupConfigPath = Path.Combine(Configuration.CollectorBackupPath, "collector.cfg");
            var destFile = Path.Combine(Configuration.CollectorServicePath, "collector.cfg");

            // Without a saved cfg, the service folder is left as extracted.
            if (File.Exists(backupConfigPath))
            {
                File.Copy(backupConfigPath, destFile, true);
            }
        }

        private void RestoreProcessorConfiguration()
        {
            var backupConfigPath = Path.Combine(Configuration.ProcessorBackupPath, "processor.cfg");
            var destFile = Path.Combine(Configuration.ProcessorServicePath, "processor.cfg");

            if (File.Exists(backupConfigPath))
            {
                File.Copy(backupConfigPath, destFile, true);
            }
        }
    }
}
