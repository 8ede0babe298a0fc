/*
 * Shared state for one upgrade run, passed to every step: the target instance, the logger, an
 * optional zip path, the start stamp and the temp folder layout derived from it. It also supplies
 * paths for web.config and its backup. The stamp and temp folders are fixed at construction.
 * Instance and Logger must be set before the steps are built, since UpgradeStep reads Logger and
 * UpgradeDatabase reads Instance in their constructors.
 */
using System;
using SOLROTIA.Console.Common.Business.Instance;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class UpgradeConfiguration : IActionConfiguration
    {
        private EncryptionConfig encryptionConfig;
        private IInstanceInformation instance;
        private SchedulerSettings schedulerSettings;

        public UpgradeConfiguration()
        {
            this.StartDateTimeStamp = DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            this.TempFolder = new TempFolderConfiguration(this.StartDateTimeStamp);
        }

        public string AppDataFolder => "App_Data";

        public string BackupConfigFileName => FileUtils.Combine(this.TempFolder.TempBackupConfigDirectory, "web.config");

        public string ConfigFileName => FileUtils.Combine(this.Instance?.InstallationPath, "web.config");

        public EncryptionConfig EncryptionConfig => this.GetEncryptionConfig();

        public IInstanceInformation Instance
        {
            get => this.instance;
            set
            {
                this.instance = value;
                this.schedulerSettings = null; //Reset so the next call we'll build the settings
            }
        }

        public string LogFileName => FileUtils.Combine(this.TempFolder.TempRootServerDirectory, "log.txt");

        public ILogger Logger { get; set; }

        public SchedulerSettings SchedulerSettings
        {
            get
            {
                // A new SchedulerSettings is built on every read while Instance is set. With no
                // Instance, the getter returns the field, which is null whenever the setter has
                // cleared it or no settings were ever built.
                if (this.instance != null)
                {
                    this.schedulerSettings = new SchedulerSettings(this.instance);
                }

                return this.schedulerSettings;
            }
        }

        public string StartDateTimeStamp { get; }

        public TempFolderConfiguration TempFolder { get; }

        public string UpgradeZipPath { get; set; }

        private EncryptionConfig GetEncryptionConfig()
        {
            // The config is cached after the first read, so the installation path of the Instance
            // at that moment is used even if Instance changes later.
            if (this.encryptionConfig == null)
            {
                this.encryptionConfig = EncryptionConfigManager.GetConfig(this.Instance?.InstallationPath);
            }

            return this.encryptionConfig;
        }
    }
}
