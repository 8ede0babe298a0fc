/*
 * Holds an instance's console, scheduler and vault connection strings and reports whether they
 * work. The console string drives a cached database adapter, which is rebuilt whenever the string
 * changes and supplies both the schema version and the console validity check. Validity and
 * version are computed on first read and then kept, so later changes to the strings do not refresh
 * them. The second constructor fills the strings from a connection string store and leaves them
 * null when there is none.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using System;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    public class Database
    {
        #region Variables

        private readonly Lazy<bool> isConsoleConnectionStringValid;

        private readonly Lazy<bool> isSchedulerConnectionStringValid;

        private readonly Lazy<bool> isVaultConnectionStringValid;

        private readonly ILogger logger;

        private readonly Lazy<int> version;

        #endregion Variables

        #region Properties

        public string ConsoleConnectionString
        {
            get => consoleConnectionString;

            set => consoleConnectionString = value;
        }

        public IDatabaseAdapter ConsoleDatabaseAdapter
        {
            get
            {
                // The adapter is reused only while the console string equals the one it was built
                // from. Assigning a new string makes the next read create a fresh adapter through
                // the factory.
                if (cachedConsoleDatabaseAdapter != null && cachedConnectionString == consoleConnectionString)
                {
                    return cachedConsoleDatabaseAdapter;
                }

                cachedConnectionString = consoleConnectionString;
                cachedConsoleDatabaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(consoleConnectionString, logger);
                return cachedConsoleDatabaseAdapter;
            }
        }

        public bool AreConnectionStringsEditable { get; private set; }

        public bool IsConsoleConnectionStringValid => isConsoleConnectionStringValid.Value;

        public bool IsSchedulerConnectionStringValid => isSchedulerConnectionStringValid.Value;

        /// <summary>
        /// Version queries the database, and it is read only after the console string validates.
        /// The database counts as valid only when the version is above zero.
        /// </summary>
        public bool IsValid => IsConsoleConnectionStringValid && Version > 0;

        public bool IsVaultConnectionStringValid => isVaultConnectionStringValid.Value;

        /// <summary>
        /// Gets or sets the connection string for the scheduler.
        /// </summary>
        public string SchedulerConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the connection string for the vault.
        /// </summary>
        public string VaultConnectionString { get; set; }

        public int Version => version.Value;

        #endregion Properties

        private string consoleConnectionString;

        private string cachedConnectionString;

        private IDatabaseAdapter cachedConsoleDatabaseAdapter;

        #region Constructors

        public Database(ILogger logger)
        {
            this.logger = logger;
            version = new Lazy<int>(() => ConsoleDatabaseAdapter.GetVersion());
            isConsoleConnectionStringValid = new Lazy<bool>(() => ValidateConnectionString(ConsoleDatabaseAdapter));
            isSchedulerConnectionStringValid = new Lazy<bool>(() => ValidateOptionalConnectionString(SchedulerConnectionString));
            isVaultConnectionStringValid = new Lazy<bool>(() => ValidateOptionalConnectionString(VaultConnectionString));
        }

        public Database(ILogger logger, IConnectionStringDataStore connectionStringDataStore) : this(logger)
        {
            var connectionStrings = connectionStringDataStore?.GetConnectionStrings();
            // The console string comes from the store's LocalSqlServer entry.
            ConsoleConnectionString = connectionStrings?.LocalSqlServer;
            VaultConnectionString = connectionStrings?.VaultConnectionString;
            SchedulerConnectionString = connectionStrings?.SchedulerConnectionString;
            // A missing store means the strings are reported as not editable.
            AreConnectionStringsEditable = connectionStringDataStore?.AreConnectionStringsEditable ?? false;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Any exception raised during the check is logged and treated as invalid, so the validity
        /// properties return false instead of throwing.
        /// </summary>
        private bool ValidateConnectionString(IDatabaseAdapter adapter)
        {
            try
            {
                return adapter.ConfigurationIsValid();
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return false;
            }
        }

        private bool ValidateOptionalConnectionString(string connectionString)
        {
            // An optional string identical to the console string reuses the console result instead
            // of building a second adapter. For example, a scheduler that shares the console
            // database gets the same flag as the console.
            if (connectionString == ConsoleConnectionString)
            {
                return IsConsoleConnectionStringValid;
            }

            return ValidateConnectionString(DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, logger));
        }

        #endregion Methods
    }
}
