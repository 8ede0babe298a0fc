/*
 * Cleans up output from the run: the whole output folder if CreateOutputFolders created it,
 * otherwise only the collector output subfolder, so a folder that existed before keeps its other
 * content. Each deletion is retried before the step reports failure.
 */
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteOutputFolder : InstallRecordingServerStep
    {
        public DeleteOutputFolder(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        protected override bool Run()
        {
            if (!Directory.Exists(Configuration.OutputFolder))
            {
                return true;
            }

            if (Configuration.HasCreatedOutpuFolder)
            {
                return DeleteMainOutputFolder();
            }
            
            // Reached when the output folder existed before the run; only the collector subfolder
            // under it is removed.
            return DeleteOutputSubFolder();            
        }

        private static bool DeleteFolder(string path)
        {
            bool result = false;
            // The loop runs while count is 0 to 3, so up to four attempts are made, stopping at
            // the first success.
            var count = 0;
            //We do a nice delete of the logs to allow files in use to be properly deleted
            while (!result && count <= 3)
            {
                result = FileUtils.DeleteDirectory(path, true, true, true, false, null, null);
                count++;
            }
            return result;
        }

        private bool DeleteMainOutputFolder()
        {
            LogInfo($"Deleting output folder...");
            if (!DeleteFolder(Configuration.OutputFolder))
            {
                LogError("Unable to delete main output folder");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteOutputSubFolder()
        {
            LogInfo($"Deleting collector output folders...");
            if (!DeleteFolder(Configuration.CollectorOutputFolder))
            {
                LogError("Unable to delete collector output folder");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
