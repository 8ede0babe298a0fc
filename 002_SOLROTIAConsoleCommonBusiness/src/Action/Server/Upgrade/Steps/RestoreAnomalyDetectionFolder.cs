/*
 * Copies the PythonAnomalyDetection folder from the upgrade's temporary backup back into the
 * installation path. The step always returns true.
 */
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class RestoreAnomalyDetectionFolder : UpgradeStep
    {
        public RestoreAnomalyDetectionFolder(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var pythonAnomalyDetectionBackupPath = Path.Combine(Configuration.TempFolder.TempBackupDirectory, "PythonAnomalyDetection");
            // With no backup folder the step logs nothing, copies nothing and still succeeds.
            if (Directory.Exists(pythonAnomalyDetectionBackupPath))
            {
                LogInfo("Restoring the Python folders...");
                var pythonAnomalyDetectionInstallPath = Path.Combine(Configuration.CurrentInstanceInformation.InstallationPath, "PythonAnomalyDetection");
                FileUtils.CopyFiles(pythonAnomalyDetectionBackupPath, pythonAnomalyDetectionInstallPath);

                LogDone();
            }

            return true;
        }
    }
}
