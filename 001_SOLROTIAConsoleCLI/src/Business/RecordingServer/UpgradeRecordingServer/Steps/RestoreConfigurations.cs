/*
 * Carries the old installation's settings into the freshly extracted folders. The collector gets
 * collector.cfg and its top-level .pfx files, and the processor gets processor.cfg, all read from
 * the backup folders that Backup created. It must run before Cleanup deletes those backups.
 */
using SOLROTIA.Console.CLI.Command.RecordingServer;
using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class RestoreConfigurations : UpgradeRecordingServerStep
    {
        public RestoreConfigurations(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Restoring configuration files");
            // Only services with a folder are handled, which also keeps the derived backup path
            // from being the relative "Backup".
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
            // TopDirectoryOnly means certificates in subfolders of the backup are not copied.
            var pfxFiles = Directory.EnumerateFiles(Configuration.CollectorBackupPath, "*.pfx", SearchOption.TopDirectoryOnly);

            foreach (var pfxFilePath in pfxFiles)
            {
                string destPfxPath = Path.Combine(Configuration.CollectorServicePath, Path.GetFileName(pfxFilePath));
                // overwrite: true replaces any file of the same name shipped in the new package.
                File.Copy(pfxFilePath, destPfxPath, overwrite: true);
            }
        }

        private void RestoreCollectorConfiguration()
        {
            var backupCollectorConfigFile = Path.Combine(Configuration.CollectorBackupPath, "collector.cfg");
            var actualCollectorConfigFile = Path.Combine(Configuration.CollectorServicePath, "collector.cfg");

            // A missing backup config leaves whatever the package extracted in place.
            if (File.Exists(backupCollectorConfigFile))
            {
                File.Copy(backupCollectorConfigFile, actualCollectorConfigFile, overwrite: true);
            }
        }

        private void RestoreProcessorConfiguration()
        {
            var backupProcessorConfigFile = Path.Combine(Configuration.ProcessorBackupPath, "processor.cfg");
            var actualProcessorConfigFile = Path.Combine(Configuration.ProcessorServicePath, "processor.cfg");

            if (File.Exists(backupProcessorConfigFile))
            {
                File.Copy(backupProcessorConfigFile, actualProcessorConfigFile, overwrite: true);
            }
        }
    }
}
