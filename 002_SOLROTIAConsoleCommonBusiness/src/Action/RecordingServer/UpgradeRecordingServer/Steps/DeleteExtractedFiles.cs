using System;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    /// <summary>
    /// Rollback helper that removes the new collector and processor folders. It is not marked
    /// never-fail, so an error here counts as a failure.
    /// </summary>
    class DeleteExtractedFiles : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteExtractedFiles" /> class.
        /// DeleteExtractedFiles install step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public DeleteExtractedFiles(UpgradeRecordingServerConfiguration configuration)
            : base(configuration, false)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // Deletes the freshly extracted service folders so a rollback can move the backups
            // back into the same paths; Directory.Move fails if the destination already exists.
            LogInfo("Deleting extracted files...");
            FileUtils.DeleteDirectory(Configuration.CollectorServicePath);
            FileUtils.DeleteDirectory(Configuration.ProcessorServicePath);
            LogDone();

            return true;
        }
    }
}
