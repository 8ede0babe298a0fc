using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    /// <summary>
    /// Final step after a successful upgrade. It is created as never-fail, so leftover backups do
    /// not fail an otherwise completed upgrade.
    /// </summary>
    class Cleanup : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Cleanup" /> class.
        /// Cleanup step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public Cleanup(UpgradeRecordingServerConfiguration configuration)
            : base(configuration, true)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // Removes the "Backup" sibling folders made by Backup; after this a rollback has
            // nothing to restore.
            LogInfo("Cleaning up previous installation");
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath))
                FileUtils.DeleteDirectory(Configuration.CollectorBackupPath);
            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                FileUtils.DeleteDirectory(Configuration.ProcessorBackupPath);
            LogDone();

            return true;
        }
    }
}
