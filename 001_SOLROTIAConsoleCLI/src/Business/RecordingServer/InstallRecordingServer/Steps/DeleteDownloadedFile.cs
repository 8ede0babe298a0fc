/*
 * Removes the archive downloaded into the temp folder if it exists. An archive given through the
 * zip path argument is left alone, since only DownloadedInstallFile is checked. The step is built
 * with neverFails set.
 */
using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Delete the installation archive after a sucessfull installation
    /// </summary>
    internal class DeleteDownloadedFile : InstallRecordingServerStep
    {
        public DeleteDownloadedFile(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        protected override bool Run()
        {
            if (File.Exists(Configuration.DownloadedInstallFile))
            {
                LogInfo("Deleting downloaded files...");
                File.Delete(Configuration.DownloadedInstallFile);
                LogDone();
            }

            return true;
        }
    }
}
