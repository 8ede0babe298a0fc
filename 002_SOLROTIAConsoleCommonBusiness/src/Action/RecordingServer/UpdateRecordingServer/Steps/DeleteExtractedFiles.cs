/*
 * Removes both service folders; the update action attaches this as the rollback step of
 * ExtractFiles, so it deletes whatever extraction put there.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class DeleteExtractedFiles : UpdateRecordingServerStep
    {
        public DeleteExtractedFiles(UpdateRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Deleting extracted files...");

            FileUtils.DeleteDirectory(Configuration.CollectorServicePath, true, true, true, true);
            FileUtils.DeleteDirectory(Configuration.ProcessorServicePath, true, true, true, true);

            LogDone();
            return true;
        }
    }
}
