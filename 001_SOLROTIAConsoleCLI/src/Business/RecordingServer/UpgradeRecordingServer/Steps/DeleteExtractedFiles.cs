/*
 * Passed to ExtractFiles as its rollback step. It deletes the collector and processor service
 * folders, the places ExtractFiles writes to, and then returns true.
 */
using static Daldevel.Utils.FileUtils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class DeleteExtractedFiles : UpgradeRecordingServerStep
    {
        public DeleteExtractedFiles(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Deleting extracted files...");
            DeleteDirectory(Configuration.CollectorServicePath, true, true, true, true);
            DeleteDirectory(Configuration.ProcessorServicePath, true, true, true, true);
            LogDone();
            return true;
        }
    }
}
