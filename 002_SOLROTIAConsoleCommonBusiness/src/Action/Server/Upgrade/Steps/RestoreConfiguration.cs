/*
 * Carries settings from the backed-up appsettings.json into the file the new install provides. Run
 * finds the backup entry by file name and merges only when both the backup and the current file
 * exist. Parse or write errors become warnings, so the step always returns true.
 */
using SOLROTIA.Console.Common.Business.Models;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class RestoreConfiguration : UpgradeStep
    {
        public RestoreConfiguration(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var appsettingsFile = Configuration.ConfigurationBackupFiles.FirstOrDefault(backup => backup.Filename == "appsettings.json");
            if (appsettingsFile != null && File.Exists(appsettingsFile.BackupConfigurationFileName) && File.Exists(appsettingsFile.ConfigurationFileName))
            {
                RestoreAppSettings(appsettingsFile);
            }

            return true;
        }

        private void RestoreAppSettings(BackupConfigurationFile appSettingsFile)
        {
            LogInfo("Restoring appsettings.json file...");

            try
            {
                var settingsJson = JObject.Parse(File.ReadAllText(appSettingsFile.ConfigurationFileName));
                var backupSettingsJson = JObject.Parse(File.ReadAllText(appSettingsFile.BackupConfigurationFileName));

                // The backup is merged on top of the new file. Properties match ignoring case, and
                // a matching value takes the backup's value. Properties found only in the backup
                // are added, and those found only in the new file stay. Arrays merge by position:
                // item 0 of the backup merges into item 0 of the new array, and extra items in the
                // longer array remain.
                var mergeSettings = new JsonMergeSettings
                {
                    MergeArrayHandling = MergeArrayHandling.Merge,
                    PropertyNameComparison = StringComparison.OrdinalIgnoreCase
                };

                settingsJson.Merge(backupSettingsJson, mergeSettings);
                File.WriteAllText(appSettingsFile.ConfigurationFileName, settingsJson.ToString());
            }
            catch (Exception e)
            {
                LogWarning($"Restoring app settings file failed: {e}");
            }

            // Also reached after a failed merge, following the warning.
            LogDone();
        }
    }
}
