/*
 * Removes the recording server's program files during uninstall: the collector's and processor's
 * executable folders, then their common parent folder if it is left empty. Paths come from the
 * configuration filled by GetInstallationInformation, where the service paths hold executable file
 * paths, so each helper strips the file name first. A helper with nothing to delete reports
 * success.
 */
using System.IO;
using System.Linq;
using static Daldevel.Utils.FileUtils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class DeleteInstallationFiles : UninstallRecordingServerStep
    {
        public DeleteInstallationFiles(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The non-short-circuit & runs all three deletions left to right even when one fails,
            // so DeleteServicePath sees the parent after both service folders are handled. The
            // step succeeds only if all three return true.
            return DeleteCollectorInstallationFiles() &
                DeleteProcessorInstallationFiles() &
                DeleteServicePath();
        }

        private bool DeleteCollectorInstallationFiles()
        {
            if (string.IsNullOrWhiteSpace(Configuration.CollectorServicePath))
            {
                return true;
            }

            var path = Path.GetDirectoryName(Configuration.CollectorServicePath);

            if (!Directory.Exists(path))
            {
                return true;
            }

            LogInfo("Deleting collector installation files...");
            if (!DeleteDirectory(path, true, true, true, false))
            {
                LogError("Unable to delete collector installation files");
                return false;
            }
            LogDone();

            return true;
        }

        private bool DeleteProcessorInstallationFiles()
        {
            if (string.IsNullOrWhiteSpace(Configuration.ProcessorServicePath))
            {
                return true;
            }

            var path = Path.GetDirectoryName(Configuration.ProcessorServicePath);

            if (!Directory.Exists(path))
            {
                return true;
            }

            LogInfo("Deleting processor installation files...");
            if (!DeleteDirectory(path, true, true, true, false))
            {
                LogError("Unable to delete processor installation files");
                return false;
            }
            LogDone();

            return true;
        }

        private bool DeleteServicePath()
        {
            // Uses the collector path, and falls back to the processor path when the collector one
            // is blank.
            var servicePath = string.IsNullOrWhiteSpace(Configuration.CollectorServicePath)
                ? Configuration.ProcessorServicePath
                : Configuration.CollectorServicePath;
            if (string.IsNullOrWhiteSpace(servicePath))
            {
                return true;
            }

            // Goes two levels up from the executable. For C:\Svc\Collector\collector.exe,
            // GetParent gives C:\Svc\Collector and Parent gives C:\Svc.
            DirectoryInfo path = Directory.GetParent(servicePath)?.Parent;

            LogInfo("Deleting services folder...");
            // The parent is deleted only when it exists and is empty, so other content keeps it in
            // place. A failed delete is only logged, and this helper still returns true.
            if (path != null && path.Exists && !Directory.EnumerateFileSystemEntries(path.FullName).Any() && !DeleteDirectory(path.FullName, true, false, false, false))
            {
                LogInfo("Unable to delete service output folder");
            }
            LogDone();

            return true;
        }
    }
}
