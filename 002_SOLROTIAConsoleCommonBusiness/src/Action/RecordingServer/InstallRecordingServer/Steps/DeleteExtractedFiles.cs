/*
 * Rollback for extraction. When the installation folder exists, it deletes the whole folder if
 * HasCreatedServiceFolder is set, and otherwise only the collector and processor subfolders, so
 * other contents of a folder that already existed survive. Deletion failures are logged and
 * returned as a failed result.
 */
using System;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteExtractedFiles : InstallRecordingServerStep
    {
        public DeleteExtractedFiles(InstallRecordingServerConfiguration config) : base(config, true)
        {
        }


        protected override bool Run()
        {
            if (!Directory.Exists(Configuration.InstallationPath))
            {
                return true;
            }

            if (Configuration.HasCreatedServiceFolder)
            {
                return DeleteServicesFolder();
            }

            return DeleteServicesSubFolders();
        }

        private bool DeleteFolder(string path)
        {
            // Deletion is attempted once. On failure the path is logged and false is returned.
            if (!FileUtils.DeleteDirectory(path))
            {
                LogError("Unable to delete " + path);
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteServicesFolder()
        {
            LogInfo("Deleting services folder...");
            if (!DeleteFolder(Configuration.InstallationPath))
            {
                LogError("Unable to delete " + Configuration.InstallationPath);
                return false;
            }

            return true;
        }

        private bool DeleteServicesSubFolders()
        {
            LogInfo("Deleting extracted collector files...");
            bool success;
            success = DeleteFolder(Configuration.CollectorServicePath);

            LogInfo("Deleting extracted processor files...");
            // The non-short-circuit &= still deletes the processor folder when the collector
            // deletion failed, and the result is true only if both deletions succeed.
            success &= DeleteFolder(Configuration.ProcessorServicePath);
                
            return success;
        }
    }
}
