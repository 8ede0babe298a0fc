/*
 * Checks the standalone install inputs in a fixed order: service account, database, installation
 * source and installation path. Because && short-circuits, the first failure skips the remaining
 * checks. Some problems throw exceptions, while others are logged and return false. SQLite
 * databases are checked by file and version number. Other engines need a host, a database name and
 * credentials, and each credential set supplied is test-connected before the database version is
 * checked.
 */
using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using System.Linq;
using System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;

public class ValidateArgumentsStep(InstallSchedulerStandaloneConfiguration configuration) : 
    TaskChainStep<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override bool Run()
    {
        // The service-account check runs first, so an already installed service throws before
        // anything else. That check may also set DecryptConfigFile, which later steps read.
        return ValidateServiceAccount() && ValidateDatabase() && ValidateInstallationSource() && ValidateInstallationPath();
    }
    
    /// <summary>
    /// A blank username means this credential set was not supplied. It counts as valid with no
    /// adapter and is simply skipped.
    /// </summary>
    private (bool isValid, IDatabaseAdapter? databaseAdapter) EnsureCredentialsAreValid(string? userName, string? password)
    {
        if (string.IsNullOrWhiteSpace(userName))
        {
            return (true, null);
        }

        return ValidateCredentials(userName, password);
    }
    
    private bool ValidateArguments()
    {
        if (string.IsNullOrWhiteSpace(Configuration.Arguments.DatabaseHost))
        {
            LogError("Database host server cannot be empty.");
            return false;
        }

        if (!ValidateIntegratedSecurityOrUsernamePassword())
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(Configuration.Arguments.DatabaseName))
        {
            LogError("Database name cannot be empty.");
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// With integrated security only the argument-built connection is tested. Otherwise the server,
    /// console and scheduler credential sets are each tested when present. The server adapter
    /// becomes the default, and the console adapter is used when the server set was omitted. For
    /// example, with only console and scheduler names given, the console adapter is returned, and
    /// the scheduler adapter is always discarded.
    /// </summary>
    private (bool isValid, IDatabaseAdapter? defaultDatabaseAdapter) ValidateCredentials()
    {
        if (Configuration.Arguments.DatabaseIntegratedSecurity)
        {
            return ValidateCredentials(null, null);
        }

        var (serverAdapterIsValid, serverDatabaseAdapter) =
            EnsureCredentialsAreValid(Configuration.Arguments.DatabaseUserName, Configuration.Arguments.DatabasePassword);
        if (!serverAdapterIsValid)
        {
            LogError("Invalid credentials for database connection.");
            return (false, null);
        }

        var defaultDatabaseAdapter = serverDatabaseAdapter;

        var (consoleAdapterIsValid, consoleDatabaseAdapter) = 
            EnsureCredentialsAreValid(Configuration.Arguments.ConsoleDatabaseUsername, Configuration.Arguments.ConsoleDatabasePassword);
        if (!consoleAdapterIsValid)
        {
            LogError("Invalid credentials for database console connection.");
            return (false, null);
        }

        defaultDatabaseAdapter ??= consoleDatabaseAdapter;
        
        var (schedulerAdapterIsValid, _) = 
            EnsureCredentialsAreValid(Configuration.Arguments.SchedulerDatabaseUsername, Configuration.Arguments.SchedulerDatabasePassword);
        if (!schedulerAdapterIsValid)
        {
            LogError("Invalid credentials for database scheduler connection.");
            return (false, null);
        }

        return (true, defaultDatabaseAdapter);
    }
    
    /// <summary>
    /// A null username or password keeps the value built from the arguments. The set counts as
    /// valid when either the database connection or the server-level connection succeeds, so a
    /// reachable server without the database passes here and is caught later by HasVersionNumber.
    /// </summary>
    private (bool isValid, IDatabaseAdapter databaseAdapter) ValidateCredentials(string? username, string? password)
    {
        var connectionStringParameters = ConnectionStringFactory.CreateConnectionStringParameters(Configuration.Arguments);
        connectionStringParameters.UserId = username ?? connectionStringParameters.UserId;
        connectionStringParameters.Password = password ?? connectionStringParameters.Password;
        var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(
            ConnectionStringFactory.BuildConnectionString(connectionStringParameters), 
            Logger);

        return (databaseAdapter.TestConnection() || databaseAdapter.TestServerConnection(), databaseAdapter);
    }
    
    private bool ValidateDatabase()
    {
        if (Configuration.Arguments.DatabaseType == DatabaseEngine.Sqlite)
        {
            // The path must normalize successfully, and the existence check below uses the
            // normalized path rather than the raw argument.
            if (!SqliteClient.TryNormalizeFilePath(Configuration.Arguments.DatabaseFile, out var normalizedFile))
            {
                LogError("SQLite database file must be a protected absolute local path.");
                return false;
            }

            if (!File.Exists(normalizedFile))
            {
                LogError("SQLite database file does not exist.");
                return false;
            }

            // The adapter is built from the arguments' connection parameters, not from
            // normalizedFile.
            var sqliteDatabaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(
                ConnectionStringFactory.BuildConnectionString(ConnectionStringFactory.CreateConnectionStringParameters(Configuration.Arguments)),
                Logger);
            if (!sqliteDatabaseAdapter.TestConnection())
            {
                LogError("Unable to connect to the SQLite database.");
                return false;
            }

            // A missing version number throws instead of returning false, which aborts the chain
            // rather than only failing the step.
            if (!sqliteDatabaseAdapter.HasVersionNumber())
            {
                throw new SolrotiaException("The database does not exist or is not used by a BRAROVAN instance");
            }

            return true;
        }

        if (!ValidateArguments())
        {
            return false;
        }

        var (isValid, defaultDatabaseAdapter) = ValidateCredentials();
        // A null default adapter also fails validation, with no extra message logged here.
        if (!isValid || defaultDatabaseAdapter is null)
        {
            return false;
        }

        if (!defaultDatabaseAdapter.HasVersionNumber())
        {
            throw new SolrotiaException("The database does not exist or is not used by a BRAROVAN instance");
        }

        return true;
    }
    
    private bool ValidateInstallationPath()
    {
        // An existing directory that contains any file or folder rejects the install. A missing or
        // empty directory passes on to the write check.
        if (Directory.Exists(Configuration.InstallationPath) && Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any())
        {
            return false;
        }
        
        var helper = new InstallationHelper();

        // Write permission is tested on the AppDataFolder subfolder under the installation path,
        // while the error message names the installation path itself.
        var installationPath = Path.Combine(Configuration.InstallationPath, InstallConfiguration.AppDataFolder);
        if (!helper.CheckWritePermission(installationPath))
        {
            LogError($"Ensure that you have write permission to the folder '{Configuration.InstallationPath}'");
            return false;
        }

        return true;
    }

    private bool ValidateInstallationSource()
    {
        // The source zip is optional and is checked for existence only when a path was given.
        if (!String.IsNullOrEmpty(Configuration.Arguments.SourceZipPath))
        {
            if (!File.Exists(Configuration.Arguments.SourceZipPath))
            {
                LogError(string.Format(MsgResources.UnableToFindTheFileX, Configuration.Arguments.SourceZipPath));
                return false;
            }
        }

        return true;
    }
    
    private bool ValidateIntegratedSecurityOrUsernamePassword()
    {
        if (Configuration.Arguments.DatabaseIntegratedSecurity)
        {
            return true;
        }

        // A blank server username is allowed only when both the console and the scheduler
        // usernames are given. For example, a blank server name with only a console name given
        // logs the error. The password check below follows the same rule.
        if (String.IsNullOrWhiteSpace(Configuration.Arguments.DatabaseUserName))
        {
            if (string.IsNullOrEmpty(Configuration.Arguments.ConsoleDatabaseUsername) || 
                string.IsNullOrEmpty(Configuration.Arguments.SchedulerDatabaseUsername))
            {
                LogError("Database username cannot be empty.");
                return false;
            }
        }

        if (String.IsNullOrWhiteSpace(Configuration.Arguments.DatabasePassword))
        {
            if (string.IsNullOrEmpty(Configuration.Arguments.ConsoleDatabasePassword) ||
                string.IsNullOrEmpty(Configuration.Arguments.SchedulerDatabasePassword))
            {
                LogError("Database password cannot be empty.");
                return false;
            }
        }

        // Each dedicated username given must come with its own password, whatever the server
        // credentials are.
        if (!string.IsNullOrEmpty(Configuration.Arguments.ConsoleDatabaseUsername))
        {
            if (string.IsNullOrEmpty(Configuration.Arguments.ConsoleDatabasePassword))
            {
                LogError("Database console password cannot be empty.");
                return false;
            }
        }

        if (!string.IsNullOrEmpty(Configuration.Arguments.SchedulerDatabaseUsername))
        {
            if (string.IsNullOrEmpty(Configuration.Arguments.SchedulerDatabasePassword))
            {
                LogError("Database scheduler password cannot be empty.");
                return false;
            }
        }

        return true;
    }

    private bool ValidateServiceAccount()
    {

        // An installed service throws before "Validating arguments..." is logged.
        if (Configuration.ServiceManager.IsInstalled)
        {
            throw new SolrotiaException("Scheduler service already installed");
        }
        
        LogInfo("Validating arguments...");

        // LocalSystem needs no further checks.
        if (Configuration.Arguments.ServiceAccount == ServiceAccount.LocalSystem)
        {
            return true;
        }

        // When a confirmation is required, a declined prompt fails the step. An accepted prompt
        // marks the config file for decryption and returns before the user-account checks below.
        if (ServiceHelper.IsEncryptionConfirmationRequired(true, Configuration.EncryptConfigFile,
                Configuration.Arguments.ServiceAccount, out var confirmMessage))
        {
            if (!Configuration.Confirm(confirmMessage))
            {
                return false;
            }

            Configuration.DecryptConfigFile = true;
            return true;
        }

        // A User account requires a non-empty username and a non-blank password, and a missing
        // value throws InvalidCommandArgumentException.
        if (Configuration.Arguments.ServiceAccount == ServiceAccount.User)
        {
            if (string.IsNullOrEmpty(Configuration.Arguments.ServiceUserName))
            {
                throw new InvalidCommandArgumentException($"When service account type is user, the serviceUser parameter is mandatory.");
            }
            
            if (string.IsNullOrWhiteSpace(Configuration.Arguments.ServicePassword))
            {
                throw new InvalidCommandArgumentException($"When service account type is user, the servicePassword parameter is mandatory.");
            }
        }

        return true;
    }
}
