/*
 * Checks in a fixed order that every mandatory install argument is filled in, logging one error
 * and returning false at the first gap. Database credentials are required only without integrated
 * security. The console password must be either set or explicitly disabled, but not both.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
    class RequiredArguments
    {
        public RequiredArguments(ILogger logger, InstallArguments installArguments)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
        }

        protected InstallArguments Arguments { get; }

        private ILogger Logger { get; }

        /// <summary>
        /// Because it returns at the first empty value, a run with several missing arguments
        /// reports only the first one; fixing it reveals the next.
        /// </summary>
        public bool Validate()
        {
            // These checks use IsNullOrWhiteSpace, so a value made only of spaces is rejected
            // here.
            if (string.IsNullOrWhiteSpace(this.Arguments.SOLROTIAServerName))
            {
                this.Logger.LogError("Daldevel Password Server name cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Arguments.SOLROTIAServerSerialKey))
            {
                this.Logger.LogError("SOLROTIA serial key cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Arguments.WebApplicationName))
            {
                this.Logger.LogError("Web application name cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.DatabaseHost))
            {
                Logger.LogError("Database host server cannot be empty.");
                return false;
            }

            // With integrated security this check passes at once and the six credential values are
            // never read.
            if (!ValidateIntegratedSecurityOrUsernamePassword())
                return false;

            // IsNullOrEmpty here and in the credential checks means a value such as a single space
            // is accepted, unlike the name and administrator fields.
            if (string.IsNullOrEmpty(Arguments.BackupEncryptionKeysPath))
            {
                Logger.LogError("Path for your backup encryption keys file cannot be empty.");
                return false;
            }

            if (string.IsNullOrEmpty(Arguments.BackupEncryptionKeysPassword))
            {
                Logger.LogError("Password for your backup encryption keys file cannot be empty.");
                return false;
            }

            // The database name is checked after the backup settings, so a missing name is
            // reported only once those are present.
            if (string.IsNullOrWhiteSpace(Arguments.DatabaseName))
            {
                Logger.LogError("Database name cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.AdministratorUsername))
            {
                Logger.LogError("Administrator username cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.AdministratorPassword))
            {
                Logger.LogError("Administrator password cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.AdministratorEmail))
            {
                Logger.LogError("Administrator email cannot be empty.");
                return false;
            }

            // Runs last, after all the plain emptiness checks have passed.
            if (!ValidatePasswordConsole())
                return false;

            return true;
        }

        /// <summary>
        /// When integrated security is off, requires a username and a password for each of the
        /// console, vault and scheduler connections, checked in that order.
        /// </summary>
        private bool ValidateIntegratedSecurityOrUsernamePassword()
        {
            if (Arguments.DatabaseIntegratedSecurity)
                return true;

            if (string.IsNullOrEmpty(Arguments.ConsoleDatabaseUsername))
            {
                Logger.LogError("Database console username cannot be empty.");
                return false;
            }
            if (string.IsNullOrEmpty(Arguments.ConsoleDatabasePassword))
            {
                Logger.LogError("Database console password cannot be empty.");
                return false;
            }

            if (string.IsNullOrEmpty(Arguments.VaultDatabaseUsername))
            {
                Logger.LogError("Database vault username cannot be empty.");
                return false;
            }
            if (string.IsNullOrEmpty(Arguments.VaultDatabasePassword))
            {
                Logger.LogError("Database vault password cannot be empty.");
                return false;
            }

            if (string.IsNullOrEmpty(Arguments.SchedulerDatabaseUsername))
            {
                Logger.LogError("Database scheduler username cannot be empty.");
                return false;
            }
            if (string.IsNullOrEmpty(Arguments.SchedulerDatabasePassword))
            {
                Logger.LogError("Database scheduler password cannot be empty.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exactly one of the two options must be used. An empty password with disable off fails,
        /// and a password with disable on fails. A password alone, or the disable flag alone,
        /// passes.
        /// </summary>
        private bool ValidatePasswordConsole()
        {
            string consolePassword = this.Arguments.ConsolePassword;
            bool disablePasswordConsole = this.Arguments.DisablePasswordConsole;
            if (string.IsNullOrEmpty(consolePassword) && !disablePasswordConsole)
            {
                this.Logger.LogError("Provide a new password using the \"consolepwd\" option or use the disable option \"disablePassword\".");
                return false;
            }

            if (!string.IsNullOrEmpty(consolePassword) && disablePasswordConsole)
            {
                this.Logger.LogError("Provide only one option whether a new password or the disable option.");
                return false;
            }

            return true;
        }
    }
}
