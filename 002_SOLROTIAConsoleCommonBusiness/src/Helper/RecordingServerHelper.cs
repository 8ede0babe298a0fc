using Daldevel.Utils;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class RecordingServerHelper
    {
        /// <summary>
        /// Creates the folder on every read, so callers can write into the returned path without
        /// checking it exists.
        /// </summary>
        private string TempPath
        {
            get
            {
                string tempPath = Daldevel.Utils.FileUtils.Combine(Path.GetTempPath(), "daldevelRecordingServer");
                FileUtils.EnsureDirectoryExists(tempPath);

                return tempPath;
            }
        }

        /// <summary>
        /// Retrieve the installation path from service executable
        /// This data should always be available unless an exception is thrown
        /// </summary>
        public string GetInstallationPath()
        {
            // The collector service alone decides the path; an install with only the processor
            // registered throws here.
            ServiceHelper service = new ServiceHelper("DaldevelRecordingCollector");

            if (!service.IsRegistered)
            {
                throw new InvalidOperationException("Cannot get installation path of uninstallted recording server");
            }

            FileInfo fileInfo = new(service.ExePath);
            // Goes up two levels from the executable: the service's own folder, then the shared
            // folder holding both services.
            return fileInfo.Directory.Parent.FullName;
        }

        /// <summary>
        /// Determine if the recording server is installed
        /// </summary>
        public bool IsInstalled()
        {
            // Either service being registered counts as installed, so a half-removed install is
            // still reported and can be uninstalled again.
            ServiceHelper collectorService = new ServiceHelper("DaldevelRecordingCollector");
            ServiceHelper processorService = new ServiceHelper("DaldevelRecordingProcessor");

            return collectorService.IsRegistered || processorService.IsRegistered;
        }
    }
}
