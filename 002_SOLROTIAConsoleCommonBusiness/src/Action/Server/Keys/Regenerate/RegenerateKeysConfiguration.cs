/*
 * Holds the shared state for one key-regeneration run. It carries the parsed arguments, the
 * current and new encryption configs, a single re-encryption database adapter, and helpers for the
 * IIS app pool and the scheduler service, and every step reads and writes these. CreateNewConfig
 * fills CurrentEncryptionConfig and NewEncryptionConfig, and later steps depend on both being set.
 */
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.ReEncryption;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Server.EncryptionConfiguration.Models;
using System;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate
{
    public class RegenerateKeysConfiguration : SOLROTIAServerConfiguration<RegenerateKeysArguments>, IConfirmActionConfiguration
    {
        public RegenerateKeysConfiguration(
            RegenerateKeysArguments arguments,
            ILogger logger)
            : base(arguments, logger)
        {
            // Both helpers are built once per configuration, and the scheduler manager is tied to
            // this instance's settings.
            IISHelper = new IISHelper();
            SchedulerServiceManager = new SchedulerServiceManager(new SchedulerSettings(CurrentInstanceInformation));
        }

        /// <summary>
        /// Set by the caller to ask the user a yes/no question; the confirm step uses it unless
        /// Quiet is set.
        /// </summary>
        public Func<string, bool> Confirm { get; set; }
        /// <summary>
        /// Read live from the instance's app settings, so it changes as soon as
        /// SetDataAtRestEncryption runs.
        /// </summary>
        public bool IsDataAtRestActivated => CurrentInstance.AppSettings.DataAtRestIsEncrypted;
        public bool Quiet => Arguments.Quiet;

        /// <summary>
        /// Filled by CreateNewConfig with the keys in use before regeneration; it is used to
        /// decrypt existing data.
        /// </summary>
        internal EncryptionConfig CurrentEncryptionConfig { get; set; }
        /// <summary>
        /// Made once, over the instance's own adapter, so every step shares its transaction.
        /// </summary>
        internal ReEncryptionDatabaseAdapter DatabaseAdapter => reEncryptionDatabaseAdapter ??= new ReEncryptionDatabaseAdapter(base.DatabaseAdapter, CurrentInstanceInformation.ConsoleConnectionString);
        /// <summary>
        /// When true, the run ends with data-at-rest encryption turned off instead of on.
        /// </summary>
        internal bool DecryptDataAtRest => Arguments.DecryptDataAtRest;
        internal IISHelper IISHelper { get; } 
        /// <summary>
        /// Also filled by CreateNewConfig; every save in the run encrypts with it.
        /// </summary>
        internal EncryptionConfig NewEncryptionConfig { get; set; }
        internal SchedulerServiceManager SchedulerServiceManager { get; }

        private ReEncryptionDatabaseAdapter reEncryptionDatabaseAdapter;


        /// <summary>
        /// Needs NewEncryptionConfig to be set, because only the dirty app settings are saved,
        /// encrypted with the new keys.
        /// </summary>
        public void SetDataAtRestEncryption(bool isActivated)
        {
            CurrentInstance.AppSettings.DataAtRestIsEncrypted = isActivated;
            DatabaseAdapter.SaveAppSettings(CurrentInstance.AppSettings.SettingManager.DirtyAppSettings, NewEncryptionConfig);
        }
    }
}
