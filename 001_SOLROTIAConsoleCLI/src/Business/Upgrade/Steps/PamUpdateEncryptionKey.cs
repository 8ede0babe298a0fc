/*
 * Re-encrypts stored PAM secrets from the old key to the new one, once, for instances at or below
 * the pivot version. Run checks the version and a stored flag, then reads the encrypted rows,
 * converts them and writes them back. It then removes the latest history entries for those rows,
 * converts and writes the remaining password history, and sets the flag so later runs skip the
 * work. The database adapter, app settings and encryption config are created lazily and cached for
 * the life of the step.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class PamUpdateEncryptionKey : UpgradeStep
    {
        /// <summary>
        /// Example: an instance at version 2019.1.0.0 or 2019.2.1.0 needs the conversion; one at
        /// 2019.2.2.0 does not.
        /// </summary>
        private readonly System.Version pivot = new System.Version("2019.2.1.0");
        private AppSettingsManager appSettingsHelper;
        private IDatabaseAdapter databaseAdapter;
        private EncryptionConfig encryptionConfiguration;

        public PamUpdateEncryptionKey(UpgradeConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Builds its own adapter from the console connection string to load app settings, separate
        /// from the DatabaseAdapter property, and hands the manager EncryptionConfiguration.
        /// </summary>
        private AppSettingsManager AppSettingsHelper
        {
            get
            {
                if (this.appSettingsHelper == null)
                {
                    this.appSettingsHelper = new AppSettingsManager
                    {
                        EncryptionConfig = this.EncryptionConfiguration,
                    };

                    this.appSettingsHelper.SetAppSettings(DatabaseAdapterFactory
                        .GetDatabaseAdapter(this.Configuration.Instance.ConsoleConnectionString, this.Logger)
                        .GetAppSettings());
                }

                return this.appSettingsHelper;
            }
        }

        private IDatabaseAdapter DatabaseAdapter
        {
            get
            {
                if (this.databaseAdapter == null)
                {
                    this.databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(
                        this.Configuration.Instance.ConsoleConnectionString, this.Logger);
                }

                return this.databaseAdapter;
            }
        }

        private IEnumerable<PamEncryptedData> EncryptedData { get; set; }

        private EncryptionConfig EncryptionConfiguration
        {
            get
            {
                if (this.encryptionConfiguration == null)
                {
                    this.encryptionConfiguration = EncryptionConfigManager.GetConfig(this.Configuration.Instance.InstallationPath);
                }

                return this.encryptionConfiguration;
            }
        }

        private byte[] NewEncryptionKey { get; set; }

        private string OldEncryptionKey { get; set; }

        private IEnumerable<PamPasswordHistoryData> PasswordHistoryData { get; set; }

        protected override bool Run()
        {
            // Because || short-circuits, the flag is read only when the version qualifies, and a
            // second run after a successful one returns at once. An unparseable Instance.Version
            // makes new Version throw, which fails the step.
            if (this.NeedsUpgrade() == false || this.HasAlreadyBeenConverted())
            {
                return true;
            }

            this.LogInfo("Pam data reencryption has started.");
            // The old key is a string and the new key is a byte array, both read from the same
            // encryption config. Both must be fetched before any conversion.
            this.FetchOldEncryptionKey();
            this.FetchNewEncryptionKey();
            this.ReadFromDatasource();
            this.ConvertEncryptedData();
            this.WriteToDatasource();
            // History is removed after the encrypted rows are written and before history is read,
            // so the read sees the history without the latest entries for each converted row's ID.
            this.RemoveLatestHistory();
            this.ReadPasswordHistoryFromDatasource();
            this.ConvertPasswordHistory();
            this.WritePasswordHistory();
            this.SavePamAppSetting();
            this.LogDone();

            return true;
        }

        /// <summary>
        /// Null or empty values pass through unchanged. Any other value is decrypted with the old
        /// string key and re-encrypted with the new byte key.
        /// </summary>
        private string ConvertData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            return AdvancedEncryptionManager.AdvancedEncrypt(AdvancedEncryptionManager.AdvancedDecrypt(data, this.OldEncryptionKey), this.NewEncryptionKey);
        }

        private void ConvertEncryptedData()
        {
            // Both the password and the data field of each row are converted in place, on the same
            // objects that WriteToDatasource later passes to the adapter.
            foreach (var encryptedData in this.EncryptedData)
            {
                encryptedData.EncryptedPassword = this.ConvertData(encryptedData.EncryptedPassword);
                encryptedData.EncryptedData = this.ConvertData(encryptedData.EncryptedData);
            }
        }

        private void ConvertPasswordHistory()
        {
            foreach (var history in this.PasswordHistoryData)
            {
                history.EncryptedPassword = this.ConvertData(history.EncryptedPassword);
            }
        }

        private void FetchNewEncryptionKey()
        {
            this.NewEncryptionKey = this.EncryptionConfiguration.PasswordStorageKey;
        }

        private void FetchOldEncryptionKey()
        {
            this.OldEncryptionKey = this.EncryptionConfiguration
                .SafePasswordStorageKey;
        }

        private bool HasAlreadyBeenConverted()
        {
            return this.AppSettingsHelper.GetBool("PamEncryptionFieldUpdated", false);
        }

        private bool NeedsUpgrade()
        {
            var version = new System.Version(this.Configuration.Instance.Version);
            return version <= this.pivot;
        }

        private void ReadFromDatasource()
        {
            this.EncryptedData = this.DatabaseAdapter.GetPamEncryptedData();
        }

        private void ReadPasswordHistoryFromDatasource()
        {
            this.PasswordHistoryData = this.DatabaseAdapter.GetPamPasswordHistoryData();
        }

        private void RemoveLatestHistory()
        {
            this.DatabaseAdapter.RemoveLatestPasswordHistory(this.EncryptedData.Select(p => p.ID));
        }

        /// <summary>
        /// Stores the flag as the string True, which HasAlreadyBeenConverted reads back through
        /// GetBool.
        /// </summary>
        private void SavePamAppSetting()
        {
            this.DatabaseAdapter.SaveAppSettings(new[]
            {
                new AppSetting
                {
                    Name = "PamEncryptionFieldUpdated", Value = "True"
                }
            }, this.EncryptionConfiguration);
        }

        private void WritePasswordHistory()
        {
            // The databaseAdapter field is already set here, because earlier calls in Run read the
            // DatabaseAdapter property.
            databaseAdapter.UpdatePamPasswordHistoryData(this.PasswordHistoryData);
        }

        private void WriteToDatasource()
        {
            this.DatabaseAdapter.UpdatePamEncryptedData(this.EncryptedData);
        }
    }
}
