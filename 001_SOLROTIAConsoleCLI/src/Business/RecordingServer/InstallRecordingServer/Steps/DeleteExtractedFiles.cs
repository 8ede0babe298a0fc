/*
 * Removes extracted service files. When ExtractFiles created the installation folder itself, the
 * whole folder is deleted. Otherwise only the collector and processor subfolders go, and other
 * content of a folder that already existed is kept. The step is built with neverFails set.
 */
using System;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Delete extracted files
    /// </summary>
    internal class DeleteExtractedFiles : InstallRecordingServerStep
    {
        public DeleteExtractedFiles(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        protected override bool Run()
        {
            // An absent installation folder means nothing was extracted, so there is nothing to
            // delete.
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

            // Deletion is tried once here, unlike DeleteOutputFolder, which retries.
            if (!FileUtils.DeleteDirectory(path, true, true, true, false, null, null))
            {
                LogError($"Unable to delete {path}");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteServicesFolder()
        {
            LogInfo($"Deleting services folder...");
            if (!DeleteFolder(Configuration.InstallationPath))
            {
                LogError($"Unable to delete {Configuration.InstallationPath}");
                return false;
            }

            return true;
        }

        private bool DeleteServicesSubFolders()
        {
            LogInfo($"Deleting extracted collector files...");
            var result = DeleteFolder(Configuration.CollectorServicePath);

            LogInfo($"Deleting extracted processor files...");
            // &= still runs the processor deletion after a collector failure, and the step fails
            // if either deletion did.
            result &= DeleteFolder(Configuration.ProcessorServicePath);
            return result;
        }
    }
}
