/*
 * Deletes the collector and processor output folders recorded in the uninstall configuration,
 * unless the KeepOutputFolder argument is set. Output paths stay null when no config file was
 * found. Directory.Exists returns false for null, so such folders are skipped as success.
 */
using System.IO;
using static Daldevel.Utils.FileUtils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class DeleteOutputFiles : UninstallRecordingServerStep
    {
        public DeleteOutputFiles(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // With KeepOutputFolder set, the step succeeds without touching either folder.
            if (Configuration.Arguments.KeepOutputFolder)
            {
                return true;
            }

            // The & runs both deletions even if the first fails, and the step fails if either
            // does.
            return DeleteCollectorOutput() & DeleteProcessorOutput();
        }

        private bool DeleteCollectorOutput()
        {
            if (!Directory.Exists(Configuration.CollectorOutputPath))
            {
                return true;
            }

            LogInfo("Deleting collector output folder...");
            if (!DeleteDirectory(Configuration.CollectorOutputPath, true, true, true, false))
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
            if (!DeleteDirectory(Configuration.ProcessorOutputFolderPath, true, true, true, false))
            {
                LogError("Unable to delete processor output folder");
                return false;
            }
            LogDone();

            return true;
        }
    }
}
