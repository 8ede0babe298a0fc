/*
 * Removes the folders holding the collector and processor executables, then their common parent
 * folder if it is left empty. It relies on the service paths that GetInstallationInformation
 * stored in the configuration. It runs after UnregisterServices, so the files are no longer held
 * by registered services. It fails only when an executable folder cannot be deleted.
 */
using SOLROTIA.Console.Common.Business.Action.RecordingServer;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;
using System.Linq;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class DeleteInstallationFiles : UninstallRecordingServerStep
    {
        public DeleteInstallationFiles(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The non-short-circuiting & runs all three deletions even after a failure; the step
            // fails if either executable folder could not be deleted.
            return DeleteCollectorInstallationFiles() & DeleteProcessorInstallationFiles() & DeleteServicePath();
        }

        private bool DeleteCollectorInstallationFiles()
        {
            // With no recorded path, or a folder already gone, there is nothing to delete, and
            // this counts as success.
            if (string.IsNullOrWhiteSpace(Configuration.CollectorServicePath) || !Directory.Exists(Path.GetDirectoryName(Configuration.CollectorServicePath)))
            {
                return true;
            }

            LogInfo("Deleting collector installation files...");

            // Deletes the whole folder that contains the executable, not only the executable
            // itself.
            if (!FileUtils.DeleteDirectory(Path.GetDirectoryName(Configuration.CollectorServicePath), true, true, true,
                false, null, null))
            {
                LogError("Unable to delete collector installation files");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteProcessorInstallationFiles()
        {
            if (string.IsNullOrWhiteSpace(Configuration.ProcessorServicePath) || !Directory.Exists(Path.GetDirectoryName(Configuration.ProcessorServicePath)))
            {
                return true;
            }

            LogInfo("Deleting processor installation files...");

            if (!FileUtils.DeleteDirectory(Path.GetDirectoryName(Configuration.ProcessorServicePath), true, true, true,
                false, null, null))
            {
                LogError("Unable to delete processor installation files");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteServicePath()
        {
            // Either executable path leads to the services folder, so the collector path is used
            // and the processor path is the fallback.
            string servicePath = string.IsNullOrWhiteSpace(Configuration.CollectorServicePath) ? Configuration.ProcessorServicePath : Configuration.CollectorServicePath;
            if (string.IsNullOrWhiteSpace(servicePath))
            {
                return true;
            }

            // Two levels up from the executable: for
            // ...\Services\Collector\daldevel-collector.exe, GetParent gives
            // ...\Services\Collector and Parent gives ...\Services.
            DirectoryInfo directory = Directory.GetParent(servicePath)?.Parent;

            LogInfo("Deleting services folder...");

            // The folder is deleted only if it exists and is empty, which can be true only after
            // the deletions above. A failed delete is logged as information and does not fail the
            // step.
            if (directory != null && directory.Exists && !Directory.EnumerateFileSystemEntries(directory.FullName).Any() && !FileUtils.DeleteDirectory(directory.FullName, true, false, false,
                false, null, null))
            {
                LogInfo("Unable to delete service output folder");
            }

            LogDone();
            return true;
        }
    }
}
