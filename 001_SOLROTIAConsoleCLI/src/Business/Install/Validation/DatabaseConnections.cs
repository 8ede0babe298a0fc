/*
 * Checks the database server with the console, vault and scheduler credentials and records whether
 * the target database already exists. The result of the existence check is written back into the
 * install arguments as ExistingDatabase, which later decides whether the database steps run. When
 * an existing database already holds app settings and the run is not quiet, the user must confirm
 * before the install continues.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
    class DatabaseConnections
    {
        public DatabaseConnections(ILogger logger, InstallArguments installArguments, Func<string, bool> confirmAction)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
            this.Confirm = confirmAction;
        }

        private InstallArguments Arguments { get; set; }

        private Func<string, bool> Confirm { get; }

        private ILogger Logger { get; }

        public bool Validate()
        {
            // This connection string has no database name, so it connects to the server itself,
            // since the target database may not exist yet.
            IDatabaseAdapter databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(SqlDatabaseAdapter.GetConnectionString(Arguments.DatabaseHost, Arguments.DatabaseIntegratedSecurity, Arguments.ConsoleDatabaseUsername, Arguments.ConsoleDatabasePassword), Logger);
            // The existence flag is stored before the credentials are tested, so it is set even
            // when validation then fails.
            this.Arguments.ExistingDatabase = databaseAdapter.DatabaseExists(Arguments.DatabaseName);

            // Any non-empty string from TestConnection is treated as a failed connection.
            if (!string.IsNullOrEmpty(databaseAdapter.TestConnection()))
            {
                this.Logger.LogError("Invalid credentials for console connection.");
                return false;
            }

            // Quiet runs skip this prompt and proceed. The second adapter adds the database name
            // so that HasAppSettings looks inside the target database.
            if (!this.Arguments.Quiet && this.Arguments.ExistingDatabase)
            {
                databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(
                    SqlDatabaseAdapter.GetConnectionString(Arguments.DatabaseHost, Arguments.DatabaseIntegratedSecurity, Arguments.ConsoleDatabaseUsername, Arguments.ConsoleDatabasePassword, Arguments.DatabaseName), Logger);

                if (databaseAdapter.HasAppSettings())
                {
                    if (!this.Confirm(
                        "The SOLROTIA installation you have targeted contains encrypted data." + Environment.NewLine +
                        "After installation you will need to import the encryption keys that where used to encrypt the target database." + Environment.NewLine +
                        "To get a file containing the encryption keys you must export them from the server currently configured for the target database." + Environment.NewLine +
                        "Are you sur you want to proceed with the installation ?"))
                    {
                        return false;
                    }
                }
            }

            // With integrated security only the console connection above is tested; the vault and
            // scheduler credentials are checked only when usernames and passwords are used.
            if (!Arguments.DatabaseIntegratedSecurity)
            {
                if (!string.IsNullOrEmpty(DatabaseAdapterFactory.GetDatabaseAdapter(
                    SqlDatabaseAdapter.GetConnectionString(Arguments.DatabaseHost, Arguments.DatabaseIntegratedSecurity, Arguments.VaultDatabaseUsername, Arguments.VaultDatabasePassword), Logger).TestConnection()))
                {
                    Logger.LogError("Invalid credentials for vault connection.");
                    return false;
                }

                if (!string.IsNullOrEmpty(DatabaseAdapterFactory.GetDatabaseAdapter(
                    SqlDatabaseAdapter.GetConnectionString(Arguments.DatabaseHost, Arguments.DatabaseIntegratedSecurity, Arguments.SchedulerDatabaseUsername, Arguments.SchedulerDatabasePassword), Logger).TestConnection()))
                {
                    Logger.LogError("Invalid credentials for scheduler connection.");
                    return false;
                }
            }

            return true;
        }
    }
}
