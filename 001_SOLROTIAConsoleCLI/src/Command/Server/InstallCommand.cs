/*
 * Turns the options of the "install" command into an InstallArguments object, builds an
 * InstallConfiguration from it and runs an InstallAction. The constructor registers one handler
 * per option, and each handler writes the parsed value into this.Arguments. RunCommand then runs
 * in a fixed order: EULA check, configuration (which fills in database defaults and adds a file
 * logger), source zip signature check, the gateway MSI check when the gateway is requested, and
 * finally the install itself. A refused signature check ends the run with
 * CancelledByUserException, and a failed install returns exit code 1.
 */
namespace SOLROTIA.Console.CLI.Command.Server;

using SOLROTIA.Cli.Parser;
using Common.Business;
using Common.Business.Action.Server.Install;
using Common.Business.Argument;
using Common.Business.Exceptions;
using Common.Business.Helper;
using Common.Business.Helper.Log;
using Common.Business.PreInstallCheck;
using SOLROTIA.Console.CLI.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// <summary>
/// Binds InstallArguments to the generic command base, so this.Arguments is the object every option
/// handler below fills.
/// </summary>
internal class InstallCommand : SOLROTIACommand<InstallArguments>
{
    public InstallCommand() : base("install", "Deploy a new Daldevel Server.")
    {
        // Boolean options use two tests: handlers with !string.IsNullOrEmpty treat an empty value
        // as false, while handlers with value != null treat any non-null value, including an empty
        // string, as true.
        ArgumentOptionSet<InstallArguments> options = new();
        options.Add(arg => arg.AcceptEula, value => this.Arguments.AcceptEula = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.SOLROTIAServerName, value => this.Arguments.SOLROTIAServerName = value, false);
        options.Add(arg => arg.SOLROTIAServerDescription, value => this.Arguments.SOLROTIAServerDescription = value, false);
        options.Add(arg => arg.SourceZipPath, value => this.Arguments.SourceZipPath = value, false);
        options.Add(arg => arg.ReleaseType, value => this.Arguments.ReleaseType = value, false);
        options.Add(arg => arg.WebsiteName, value => this.Arguments.WebsiteName = value, false);
        options.Add(arg => arg.WebApplicationName, value => this.Arguments.WebApplicationName = value, false);
        options.Add(arg => arg.AppPoolName, value => this.Arguments.AppPoolName = value, false);
        options.Add(arg => arg.AppPoolIdentityTypeString, value => this.Arguments.AppPoolIdentityTypeString = value, false);
        options.Add(arg => arg.AppPoolUserName, value => this.Arguments.AppPoolUserName = value, false);
        options.Add(arg => arg.AppPoolPassword, value => this.Arguments.AppPoolPassword = value, false);
        options.Add(arg => arg.ImportedEncryptionKeysPath, value => this.Arguments.ImportedEncryptionKeysPath = value, false);
        options.Add(arg => arg.BackupEncryptionKeysPassword, value => this.Arguments.BackupEncryptionKeysPassword = value, false);
        options.Add(arg => arg.ImportedEncryptionKeysPassword, value => this.Arguments.ImportedEncryptionKeysPassword = value, false);
        options.Add(arg => arg.DisablePasswordConsole, value => this.Arguments.DisablePasswordConsole = value != null, false);
        options.Add(arg => arg.DatabaseHost, value => this.Arguments.DatabaseHost = value, false);
        // An unparseable engine name raises no error and falls back to default(DatabaseEngine),
        // the enum's zero value. Parsing ignores case, so "postgresql" and "PostgreSql" give the
        // same result.
        options.Add(arg => arg.DatabaseType, value => this.Arguments.DatabaseType = Enum.TryParse(value, true, out DatabaseEngine engine) ? engine : default, false);
        options.Add(arg => arg.PostgreSql, value => this.Arguments.PostgreSql = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.DatabaseFile, value => this.Arguments.DatabaseFile = value, false);
        // The SSL mode is the only option here that rejects bad input instead of falling back to a
        // default.
        options.Add(arg => arg.PostgreSqlSslMode, value =>
        {
            if (!Enum.TryParse(value, true, out DatabaseSslMode sslMode))
            {
                // The message lists every DatabaseSslMode name, so a typo tells the user exactly
                // which values are accepted.
                throw new ArgumentException($"Invalid database SSL mode '{value}'. Allowed values: {string.Join(", ", Enum.GetNames<DatabaseSslMode>())}.");
            }

            this.Arguments.PostgreSqlSslMode = sslMode;
        }, false);
        // The nullable numeric database options all follow this pattern: "5432" becomes 5432,
        // while "abc" or an empty value becomes null, which leaves the setting unspecified rather
        // than failing.
        options.Add(arg => arg.DatabasePort, value => this.Arguments.DatabasePort = int.TryParse(value, out int port) ? port : null, false);
        options.Add(arg => arg.DatabaseIntegratedSecurity, value => this.Arguments.DatabaseIntegratedSecurity = value != null, false);
        options.Add(arg => arg.DatabaseName, value => this.Arguments.DatabaseName = value, false);
        options.Add(arg => arg.DatabaseUserName, value => this.Arguments.DatabaseUserName = value, false);
        options.Add(arg => arg.DatabasePassword, value => this.Arguments.DatabasePassword = value, false);
        options.Add(arg => arg.DatabaseConnectionTimeout, value => this.Arguments.DatabaseConnectionTimeout = int.TryParse(value, out int timeout) ? timeout : null, false);
        options.Add(arg => arg.DatabaseFailoverPartner, value => this.Arguments.DatabaseFailoverPartner = value, false);
        options.Add(arg => arg.DatabaseMaxPoolSize, value => this.Arguments.DatabaseMaxPoolSize = int.TryParse(value, out int maxPoolSize) ? maxPoolSize : null, false);
        options.Add(arg => arg.DatabaseMinPoolSize, value => this.Arguments.DatabaseMinPoolSize = int.TryParse(value, out int minPoolSize) ? minPoolSize : null, false);
        options.Add(arg => arg.DatabaseRetryCount, value => this.Arguments.DatabaseRetryCount = int.TryParse(value, out int retryCount) ? retryCount : null, false);
        options.Add(arg => arg.DatabaseRetryInterval, value => this.Arguments.DatabaseRetryInterval = int.TryParse(value, out int retryInterval) ? retryInterval : null, false);
        options.Add(arg => arg.DatabaseTrustServerCertificate, value => this.Arguments.DatabaseTrustServerCertificate = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.DatabaseUseEncryptedConnection, value => this.Arguments.DatabaseUseEncryptedConnection = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.ConsoleDatabaseUsername, value => this.Arguments.ConsoleDatabaseUsername = value, false);
        options.Add(arg => arg.ConsoleDatabasePassword, value => this.Arguments.ConsoleDatabasePassword = value, false);
        options.Add(arg => arg.VaultDatabaseUsername, value => this.Arguments.VaultDatabaseUsername = value, false);
        options.Add(arg => arg.VaultDatabasePassword, value => this.Arguments.VaultDatabasePassword = value, false);
        options.Add(arg => arg.SchedulerDatabaseUsername, value => this.Arguments.SchedulerDatabaseUsername = value, false);
        options.Add(arg => arg.SchedulerDatabasePassword, value => this.Arguments.SchedulerDatabasePassword = value, false);
        options.Add(arg => arg.DisableHttps, value => this.Arguments.DisableHttps = value != null, false);
        options.Add(arg => arg.DisableEncryptConfig, value => this.Arguments.DisableEncryptConfig = value != null, false);
        options.Add(arg => arg.DisableTelemetry, value => this.Arguments.DisableTelemetry = value != null, false);
        options.Add(arg => arg.AdministratorUsername, value => this.Arguments.AdministratorUsername = value, false);
        options.Add(arg => arg.AdministratorPassword, value => this.Arguments.AdministratorPassword = value, false);
        options.Add(arg => arg.AdministratorEmail, value => this.Arguments.AdministratorEmail = value, false);
        options.Add(arg => arg.Quiet, value => this.Arguments.Quiet = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.InstallScheduler, value => this.Arguments.InstallScheduler = !string.IsNullOrEmpty(value), false);
        options.Add(arg => arg.ServiceAccountString, value => this.Arguments.ServiceAccountString = value, false);
        options.Add(arg => arg.ServiceUserName, value => this.Arguments.ServiceUserName = value, false);
        options.Add(arg => arg.ServicePassword, value => this.Arguments.ServicePassword = value, false);
        options.Add(arg => arg.WebsiteProtocol, value => this.Arguments.WebsiteProtocol = value, false);
        options.Add(arg => arg.WebsiteIpAddress, value => this.Arguments.WebsiteIpAddress = value, false);
        // Unlike the database ports, a non-numeric website port becomes -1 instead of null.
        options.Add(arg => arg.WebsitePort, value => this.Arguments.WebsitePort = int.TryParse(value, out int websitePort) ? websitePort : -1, false);
        options.Add(arg => arg.WebsiteHostName, value => this.Arguments.WebsiteHostName = value, false);
        options.Add(arg => arg.WebsiteCertificateThumbprint, value => this.Arguments.WebsiteCertificateThumbprint = value, false);
        options.Add(arg => arg.RecoveryKitSaveLocation, value => this.Arguments.RecoveryKitSaveLocation = value, false);
        options.Add(arg => arg.CreateRecoveryKitPath, value => this.Arguments.CreateRecoveryKitPath = value, false);
        options.Add(arg => arg.RecoveryKitResponseTypeIncludePassword, value => this.Arguments.RecoveryKitResponseTypeIncludePassword = value != null, false);
        options.Add(arg => arg.AccessUri, value => this.Arguments.AccessUri = value, false);
        // The value must be a JSON array of strings, such as ["a","b"]. Malformed JSON makes
        // JsonConvert throw while options are being parsed.
        options.Add(arg => arg.AdditionalAccessUris, value => this.Arguments.AdditionalAccessUris = JsonConvert.DeserializeObject<string[]>(value), false);
        options.Add(arg => arg.InstallDaldevelGateway, value => this.Arguments.InstallDaldevelGateway = value != null, false);
        options.Add(arg => arg.GatewayServerName, value => this.Arguments.GatewayServerName = value, false);
        options.Add(arg => arg.GatewayServerDescription, value => this.Arguments.GatewayServerDescription = value, false);
        options.Add(arg => arg.GatewayMsiFilePath, value => this.Arguments.GatewayMsiFilePath = value, false);
        options.Add(arg => arg.GatewayReleaseType, value => this.Arguments.GatewayReleaseType = value, false);
        // If the text is not a number, the handler assigns the port its current value, so the
        // InstallArguments default stays in place. The TCP port below works the same way.
        options.Add(arg => arg.GatewayHttpListenerPort, value => this.Arguments.GatewayHttpListenerPort = int.TryParse(value, out int httpPort) ? httpPort : this.Arguments.GatewayHttpListenerPort, false);
        options.Add(arg => arg.GatewayTcpListenerPort, value => this.Arguments.GatewayTcpListenerPort = int.TryParse(value, out int tcpPort) ? tcpPort : this.Arguments.GatewayTcpListenerPort, false);
        options.Add(arg => arg.GatewayRecordingPath, value => this.Arguments.GatewayRecordingPath = value, false);
        // Like AdditionalAccessUris, this option expects a JSON array of strings.
        options.Add(arg => arg.CustomSqlProperties, value => this.Arguments.CustomSqlProperties = JsonConvert.DeserializeObject<string[]>(value), false);
        options.Add(arg => arg.IsSqlMigration, value => this.Arguments.IsSqlMigration = !string.IsNullOrEmpty(value), false);
        // Nothing is registered with the command until this call, so every option must be added
        // above it.
        this.SetOptions(options);
    }

    #region Override

    /// <summary>
    /// Returns 0 after a successful install and 1 when the install action reports failure. Refused
    /// signature checks and a refused EULA leave through exceptions instead.
    /// </summary>
    protected override int RunCommand(IEnumerable<string> obj)
    {
        // Runs before anything else, so without acceptance no configuration is built and no file
        // logger is created.
        this.EnsureAcceptEula();

        // Must come before the signature checks, because the zip and MSI paths they inspect are
        // read from the configuration.
        InstallConfiguration configuration = this.GetConfiguration();

        // Creating the action has no visible effect here. Nothing is installed until Execute is
        // called, after both checks pass.
        InstallAction installAction = new(configuration);

        // A false result from the signature check is treated as the user declining, not as a
        // failure exit code.
        if (!this.CheckZipSignature(configuration))
        {
            throw new CancelledByUserException();
        }

        // The gateway MSI is checked only when the gateway install was requested, so its path may
        // stay empty otherwise.
        if (configuration.Arguments.InstallDaldevelGateway && !this.CheckGatewaySignature(configuration))
        {
            throw new CancelledByUserException();
        }

        this.Logger.LogInfo(string.Empty);

        // On failure the method returns 1 at once, skipping the completion message and the
        // trailing blank line.
        if (installAction.Execute())
        {
            // WebsiteName and WebApplicationName are joined with no separator, so the name shown
            // depends on how the application name is written.
            this.Logger.LogInfo($"Installation server [{configuration.WebsiteName}{configuration.Arguments.WebApplicationName}] completed.");
        }
        else
        {
            return 1;
        }

        this.Logger.LogInfo(string.Empty);

        return 0;
    }

    #endregion Override

    #region Private Function

    /// <summary>
    /// Checks the gateway MSI path taken from the configuration, not the raw argument.
    /// </summary>
    private bool CheckGatewaySignature(InstallConfiguration configuration)
    {
        return this.CheckSignature(configuration.GatewayMsiFilePath);
    }

    /// <summary>
    /// Checks the source zip path taken from the configuration, not the raw argument.
    /// </summary>
    private bool CheckZipSignature(InstallConfiguration configuration)
    {
        return this.CheckSignature(configuration.SourceZipPath);
    }

    private void EnsureAcceptEula()
    {
        if (!this.Arguments.AcceptEula)
        {
            // The exception carries the install path so whoever handles it can report which
            // installation was refused.
            throw new EulaRefusedException { InstallationPath = this.Arguments.SOLROTIAPath };
        }
    }

    /// <summary>
    /// Order matters here. Empty database arguments are replaced with defaults first, so the
    /// configuration is built from the completed values. The file logger is added afterwards,
    /// because its file name comes from the configuration.
    /// </summary>
    private InstallConfiguration GetConfiguration()
    {
        SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault(this.Arguments);

        InstallConfiguration configuration = new(this.Arguments, this.Logger);

        this.AddLogger(new FileLogger(configuration.LogFileName));

        // Passes the command's Confirm handler to the configuration.
        configuration.Confirm = this.Confirm;
        // Sends pre-install check failures, warnings and information to the logger's error,
        // warning and info methods, which now include the file logger added above.
        // CurrentInstanceInformation is set to null.
        configuration.PreInstallCheckContext = new PreInstallCheckContext
        {
            ShowCheckFailed = this.Logger.LogError,
            ShowWarning = this.Logger.LogWarning,
            ShowInformation = this.Logger.LogInfo,
            CurrentInstanceInformation = null,
        };

        return configuration;
    }
    #endregion Private Function
}
