/*
 * Rollback for CreateOutputFolders. It removes the whole output folder only when that step created
 * it, and otherwise only the collector subfolder, leaving a folder that already existed and its
 * other contents in place. A missing output folder means there is nothing to undo.
 */
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteOutputFolder : InstallRecordingServerStep
    {
        public DeleteOutputFolder(InstallRecordingServerConfiguration config) : base(config, true)
        {
        }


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

            return DeleteOutputSubFolder();
        }


        static bool DeleteFolder(string path)
        {
            bool deleteSucceeded = false;
            // Up to four attempts are made: retryCount runs from 0 through 3, and the loop stops
            // at the first success. There is no delay between attempts.
            for (int retryCount = 0; !deleteSucceeded && retryCount <= 3; retryCount++)
            {
                deleteSucceeded = Daldevel.Utils.FileUtils.DeleteDirectory(path);
            }

            return deleteSucceeded;
        }

        private bool DeleteMainOutputFolder()
        {
            LogInfo("Deleting output folder...");
            if (!DeleteFolder(Configuration.OutputFolder))
            {
                // The error is logged and false is returned. No other folder is tried.
                LogError("Unable to delete main output folder");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteOutputSubFolder()
        {
            LogInfo("Deleting collector output folders...");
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
