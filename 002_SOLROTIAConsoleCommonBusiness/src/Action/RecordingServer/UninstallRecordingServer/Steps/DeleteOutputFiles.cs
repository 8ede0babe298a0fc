/*
 * Deletes the recorded-session output folders of both services, but only when the remove-output
 * argument is set. The folder paths come from the settings files that GetInstallationInformation
 * read.
 */
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class DeleteOutputFiles : UninstallRecordingServerStep
    {
        public DeleteOutputFiles(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            if (!Configuration.Arguments.RemoveOutputFolder)
            {
                return true;
            }

            // The single & runs both deletions even if the first fails.
            return DeleteCollectorOutput() & DeleteProcessorOutput();
        }

        private bool DeleteCollectorOutput()
        {
            // Directory.Exists returns false for a null path, so a service whose settings file was
            // missing is skipped here.
            if (!Directory.Exists(Configuration.CollectorOutputPath))
            {
                return true;
            }

            LogInfo("Deleting collector output folder...");

            if (!FileUtils.DeleteDirectory(Configuration.CollectorOutputPath, true, true, true, false, null, null))
            {
                LogError("Unable to delete collector output folder");
                return false;
            }

            LogDone();
            return true;
        }

        private bool DeleteProcessorOutput()
        {
            if (!Directory.Exists(Configuration.ProcessorOutputFolderPath))
            {
                return true;
            }

            LogInfo("Deleting processor output folder...");

            if (!FileUtils.DeleteDirectory(Configuration.ProcessorOutputFolderPath, true, true, true, false, null, null))
            {
                LogError("Unable to delete processor output folder");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
