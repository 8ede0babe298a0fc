using Daldevel.Utils;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    /// <summary>
    /// Rollback step that moves each backup folder back to its service path. It needs the extracted
    /// folders gone first, since Directory.Move throws when the destination exists.
    /// </summary>
    class Restore : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Restore" /> class.
        /// Restoring step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public Restore(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            LogInfo("Restoring backuped installation...");

            // The collector is moved before the processor; if the second move throws, the
            // collector is already restored and the processor still sits in its backup.
            if (Configuration.CollectorBackupPath != null && Configuration.CollectorServicePath != null)
                Directory.Move(Configuration.CollectorBackupPath, Configuration.CollectorServicePath);
            if (Configuration.ProcessorBackupPath != null && Configuration.ProcessorServicePath != null)
                Directory.Move(Configuration.ProcessorBackupPath, Configuration.ProcessorServicePath);

            LogDone();

            return true;
        }
    }
}
