/*
 * Defines the "install" console command for a Kestrel-hosted server. The constructor registers one
 * option per property of KestrelAdvancedInstallArguments, and each option's setter lambda converts
 * the raw text and stores it in the shared Arguments object inherited from the base command.
 * RunCommand checks EULA acceptance first, then calls GetConfiguration to build a
 * KestrelInstallConfiguration from those Arguments. It then checks the zip signature, and the
 * gateway installer signature when the gateway is requested, before running KestrelInstallAction.
 * The signature checks read their file paths from the configuration, so GetConfiguration must run
 * before them.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.CLI.Logger;
using Newtonsoft.Json;

namespace SOLROTIA.Console.CLI.Command.Server
{
    /// <summary>
    /// Command whose parsed values live in the base class's Arguments instance of
    /// KestrelAdvancedInstallArguments, which every option lambda below writes into.
    /// </summary>
    internal class KestrelInstallCommand : SOLROTIACommand<KestrelAdvancedInstallArguments>
    {
        /// <summary>
        /// Each options.Add pairs a property selector with a setter that receives the raw option
        /// text. Flags use two tests: "!string.IsNullOrEmpty(arg)" is true only for non-empty text,
        /// while "arg != null" is also true for an empty string.
        /// </summary>
        public KestrelInstallCommand()
            : base("install", "Deploy a new Daldevel Server.")
        {
            var options = new ArgumentOptionSet<KestrelAdvancedInstallArguments>();

            // ACCEPT EULA
            options.Add(arg => arg.AcceptEula,
                        arg => Arguments.AcceptEula = !string.IsNullOrEmpty(arg));

            // GENERAL INFOS
            options.Add(arg => arg.SOLROTIAServerName,
                arg => Arguments.SOLROTIAServerName = arg);

            options.Add(arg => arg.SOLROTIAServerDescription,
                arg => Arguments.SOLROTIAServerDescription = arg);

            //ZIP PACKAGE
            options.Add(arg => arg.SourceZipPath,
                arg => Arguments.SourceZipPath = arg);

            //RELEASE
            options.Add(arg => arg.ReleaseType,
                arg => Arguments.ReleaseType = arg);

            //WEB SITE
            options.Add(arg => arg.WebsiteName,
                arg => Arguments.WebsiteName = arg);

            //WEB APPLICATION
            options.Add(arg => arg.WebApplicationName,
                arg => Arguments.WebApplicationName = arg);

            //WEB APP POOL
            options.Add(arg => arg.AppPoolName,
                arg => Arguments.AppPoolName = arg);

            options.Add(arg => arg.AppPoolIdentityTypeString,
                arg => Arguments.AppPoolIdentityTypeString = arg);

            options.Add(arg => arg.AppPoolUserName,
                arg => Arguments.AppPoolUserName = arg);

            options.Add(arg => arg.AppPoolPassword,
                arg => Arguments.AppPoolPassword = arg);

            //ENCRYPTION KEYS
            options.Add(arg => arg.ImportedEncryptionKeysPath,
                arg => Arguments.ImportedEncryptionKeysPath = arg);

            options.Add(arg => arg.BackupEncryptionKeysPassword,
                arg => Arguments.BackupEncryptionKeysPassword = arg);

            options.Add(arg => arg.ImportedEncryptionKeysPassword,
                arg => Arguments.ImportedEncryptionKeysPassword = arg);

            // Any non-null value, including "", disables the password console.
            options.Add(arg => arg.DisablePasswordConsole,
                arg => Arguments.DisablePasswordConsole = arg != null);

            // DATABASE
            options.Add(arg => arg.DatabaseHost,
                arg => Arguments.DatabaseHost = arg);

            // Parsing ignores case, so "sqlserver" maps to DatabaseEngine.SqlServer. Any text that
            // matches no member, such as "xyz", also falls back to SqlServer without an error.
            options.Add(arg => arg.DatabaseType,
                arg => Arguments.DatabaseType = Enum.TryParse(arg, true, out DatabaseEngine result) ? result : DatabaseEngine.SqlServer);

            options.Add(arg => arg.PostgreSql,
                arg => Arguments.PostgreSql = !string.IsNullOrEmpty(arg));

            options.Add(arg => arg.DatabaseFile,
                arg => Arguments.DatabaseFile = arg);

            options.Add(arg => arg.PostgreSqlSslMode,
                arg =>
                {
                    // Unlike DatabaseType, an unknown SSL mode is rejected. Parsing still ignores
                    // case.
                    if (!Enum.TryParse<DatabaseSslMode>(arg, true, out var result))
                    {
                        // Builds the allowed list from the enum's own member names, so the message
                        // stays in step with DatabaseSslMode.
                        var allowedValues = string.Join(", ", Enum.GetNames<DatabaseSslMode>());
                        throw new ArgumentException($"Invalid database SSL mode '{arg}'. Allowed values: {allowedValues}.");
                    }

                    Arguments.PostgreSqlSslMode = result;
                });

            // Non-numeric text stores null rather than failing: "5432" gives 5432 and "abc" gives
            // null. The connection timeout, pool sizes and retry options below follow the same
            // pattern.
            options.Add(arg => arg.DatabasePort,
                arg => Arguments.DatabasePort = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseIntegratedSecurity,
                arg => Arguments.DatabaseIntegratedSecurity = arg != null);

            options.Add(arg => arg.DatabaseName,
                arg => Arguments.DatabaseName = arg);

            options.Add(arg => arg.DatabaseUserName,
                arg => Arguments.DatabaseUserName = arg);

            options.Add(arg => arg.DatabasePassword,
                arg => Arguments.DatabasePassword = arg);

            options.Add(arg => arg.DatabaseConnectionTimeout,
                arg => Arguments.DatabaseConnectionTimeout = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseFailoverPartner,
                arg => Arguments.DatabaseFailoverPartner = arg);

            options.Add(arg => arg.DatabaseMaxPoolSize,
                arg => Arguments.DatabaseMaxPoolSize = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseMinPoolSize,
                arg => Arguments.DatabaseMinPoolSize = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseRetryCount,
                arg => Arguments.DatabaseRetryCount = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseRetryInterval,
                arg => Arguments.DatabaseRetryInterval = int.TryParse(arg, out var result) ? result : (int?)null);

            options.Add(arg => arg.DatabaseTrustServerCertificate,
                arg => Arguments.DatabaseTrustServerCertificate = !string.IsNullOrEmpty(arg));

            options.Add(arg => arg.DatabaseUseEncryptedConnection,
                        arg => Arguments.DatabaseUseEncryptedConnection = !string.IsNullOrEmpty(arg));

            options.Add(arg => arg.ConsoleDatabaseUsername,
                arg => Arguments.ConsoleDatabaseUsername = arg);

            options.Add(arg => arg.ConsoleDatabasePassword,
                arg => Arguments.ConsoleDatabasePassword = arg);

            options.Add(arg => arg.VaultDatabaseUsername,
                arg => Arguments.VaultDatabaseUsername = arg);

            options.Add(arg => arg.VaultDatabasePassword,
                arg => Arguments.VaultDatabasePassword = arg);

            options.Add(arg => arg.SchedulerDatabaseUsername,
                arg => Arguments.SchedulerDatabaseUsername = arg);

            options.Add(arg => arg.SchedulerDatabasePassword,
                arg => Arguments.SchedulerDatabasePassword = arg);

            options.Add(arg => arg.DisableHttps,
                arg => Arguments.DisableHttps = arg != null);

            options.Add(arg => arg.DisableEncryptConfig,
                        arg => Arguments.DisableEncryptConfig = arg != null);

            //System admin Account
            options.Add(arg => arg.AdministratorUsername,
                arg => Arguments.AdministratorUsername = arg);

            options.Add(arg => arg.AdministratorPassword,
                arg => Arguments.AdministratorPassword = arg);

            options.Add(arg => arg.AdministratorEmail,
                arg => Arguments.AdministratorEmail = arg);

            options.Add(arg => arg.Quiet,
                arg => Arguments.Quiet = !string.IsNullOrEmpty(arg));

            options.Add(arg => arg.InstallScheduler,
                arg => Arguments.InstallScheduler = !string.IsNullOrEmpty(arg));

            //Windows service account
            options.Add(arg => arg.ServiceAccountString,
                arg => Arguments.ServiceAccountString = arg);

            options.Add(arg => arg.ServiceUserName,
                arg => Arguments.ServiceUserName = arg);

            options.Add(arg => arg.ServicePassword,
                arg => Arguments.ServicePassword = arg);

            //Web site address
            options.Add(arg => arg.WebsiteProtocol,
                arg => Arguments.WebsiteProtocol = arg);

            options.Add(arg => arg.WebsiteIpAddress,
                        arg => Arguments.WebsiteIpAddress = arg);

            // An unparsable website port becomes -1 instead of null: "8443" gives 8443 and "x"
            // gives -1.
            options.Add(arg => arg.WebsitePort,
                arg => Arguments.WebsitePort = int.TryParse(arg, out var port) ? port : -1);

            options.Add(arg => arg.WebsiteHostName,
                arg => Arguments.WebsiteHostName = arg);

            options.Add(arg => arg.WebsiteCertificateThumbprint,
                arg => Arguments.WebsiteCertificateThumbprint = arg);

            // RecoveryKit
            options.Add(arg => arg.RecoveryKitSaveLocation,
                arg => Arguments.RecoveryKitSaveLocation = arg);

            options.Add(arg => arg.CreateRecoveryKitPath,
                arg => Arguments.CreateRecoveryKitPath = arg);

            options.Add(arg => arg.RecoveryKitResponseTypeIncludePassword,
                arg => Arguments.RecoveryKitResponseTypeIncludePassword = arg != null);

            //Server address for export
            options.Add(arg => arg.AccessUri,
                arg => Arguments.AccessUri = arg);

            // Expects a JSON array of strings, for example ["a","b"], which becomes a two-element
            // array. Malformed JSON makes JsonConvert throw during option parsing.
            options.Add(arg => arg.AdditionalAccessUris,
                        arg => Arguments.AdditionalAccessUris = JsonConvert.DeserializeObject<string[]>(arg));

            //Gateway
            options.Add(arg => arg.InstallDaldevelGateway,
                arg => Arguments.InstallDaldevelGateway = arg != null);

            options.Add(arg => arg.GatewayServerName,
                arg => Arguments.GatewayServerName = arg);

            options.Add(arg => arg.GatewayServerDescription,
                arg => Arguments.GatewayServerDescription = arg);

            options.Add(arg => arg.GatewayMsiFilePath,
                arg => Arguments.GatewayMsiFilePath = arg);

            options.Add(arg => arg.GatewayReleaseType,
                arg => Arguments.GatewayReleaseType = arg);

            // When the text is not an integer, the property is assigned its own current value, so
            // any earlier value is kept. The TCP port option below behaves the same way.
            options.Add(arg => arg.GatewayHttpListenerPort,
                arg => Arguments.GatewayHttpListenerPort = int.TryParse(arg, out var port) ? port : Arguments.GatewayHttpListenerPort);

            options.Add(arg => arg.GatewayTcpListenerPort,
                arg => Arguments.GatewayTcpListenerPort = int.TryParse(arg, out var port) ? port : Arguments.GatewayTcpListenerPort);

            options.Add(arg => arg.GatewayRecordingPath,
                arg => Arguments.GatewayRecordingPath = arg);

            // Parsed the same way as AdditionalAccessUris: a JSON string array, and invalid JSON
            // throws.
            options.Add(arg => arg.CustomSqlProperties,
                arg => Arguments.CustomSqlProperties = JsonConvert.DeserializeObject<string[]>(arg));

            //Kestrel listener, certificate and service account
            options.Add(arg => arg.KestrelHttpListenerUri,
                arg => Arguments.KestrelHttpListenerUri = arg);

            options.Add(arg => arg.StoreCertificateLocation,
                arg => Arguments.StoreCertificateLocation = arg);

            options.Add(arg => arg.StoreCertificateStore,
                arg => Arguments.StoreCertificateStore = arg);

            options.Add(arg => arg.StoreCertificateSubject,
                arg => Arguments.StoreCertificateSubject = arg);

            options.Add(arg => arg.StoreCertificateThumbprint,
                arg => Arguments.StoreCertificateThumbprint = arg);

            options.Add(arg => arg.AllowInvalidCertificate,
                arg => Arguments.AllowInvalidCertificate = arg != null);

            options.Add(arg => arg.GenerateSelfSignedCertificate,
                arg => Arguments.GenerateSelfSignedCertificate = arg != null);

            options.Add(arg => arg.KestrelServiceAccountType,
                arg => Arguments.KestrelServiceAccountType = arg);

            options.Add(arg => arg.KestrelServiceAccountUsername,
                arg => Arguments.KestrelServiceAccountUsername = arg);

            options.Add(arg => arg.KestrelServiceAccountPassword,
                arg => Arguments.KestrelServiceAccountPassword = arg);

            // Hands the completed option set to the base command, which binds each option to its
            // setter.
            SetOptions(options);
        }

        /// <summary>
        /// Returns a process exit code: 0 after a successful installation and 1 when the action
        /// reports failure. Refusals and failed signature checks surface as exceptions instead.
        /// </summary>
        protected override int RunCommand(IEnumerable<string> obj)
        {
            // Runs before GetConfiguration, so a refused EULA stops the run before any
            // configuration object or file logger is created.
            EnsureAcceptEula();

            // Must come before the signature checks, which take their file paths from this
            // configuration.
            var configuration = GetConfiguration();
            var action = new KestrelInstallAction(configuration);

            // Check the signature of the zip
            if (!CheckZipSignature(configuration))
            {
                // A false result from the signature check is reported as a user cancellation, not
                // as an exit code.
                throw new CancelledByUserException();
            }

            // Check the signature of the gateway
            if (configuration.Arguments.InstallDaldevelGateway && !CheckGatewaySignature(configuration))
            {
                throw new CancelledByUserException();
            }

            // Logs an empty line to separate the pre-checks from the installation output.
            Logger.LogInfo(string.Empty);
            // Performs the actual installation. Its boolean result alone decides between the
            // completion message and exit code 1.
            var installationSuccessfull = action.Execute();

            if (installationSuccessfull)
            {
                // WebsiteName and WebApplicationName are joined with no separator, so any "/" must
                // already be part of one of the values.
                Logger.LogInfo($"Installation server [{configuration.WebsiteName}{configuration.Arguments.WebApplicationName}] completed.");
            }
            else
            {
                // Failure returns 1 without the completion message or the trailing blank line.
                return 1;
            }

            Logger.LogInfo(string.Empty);

            return 0;
        }

        /// <summary>
        /// Checks the gateway installer file named by the configuration's GatewayMsiFilePath, using
        /// the shared CheckSignature.
        /// </summary>
        private bool CheckGatewaySignature(InstallConfiguration configuration)
        {
            var filePath = configuration.GatewayMsiFilePath;

            return CheckSignature(filePath);
        }

        /// <summary>
        /// Checks the server package named by SourceZipPath, using the same CheckSignature as the
        /// gateway check.
        /// </summary>
        private bool CheckZipSignature(InstallConfiguration configuration)
        {
            var filePath = configuration.SourceZipPath;

            return CheckSignature(filePath);
        }
        /// <summary>
        /// Throws when AcceptEula was not set to a non-empty value. The exception carries
        /// SOLROTIAPath so the handler knows the target location.
        /// </summary>
        private void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                throw new EulaRefusedException
                {
                    InstallationPath = Arguments.SOLROTIAPath
                };
            }
        }

        /// <summary>
        /// Finishes the Arguments, wraps them in a configuration and sets up logging and
        /// pre-install checks. The order of steps matters because later steps read what earlier
        /// ones produced.
        /// </summary>
        private KestrelInstallConfiguration GetConfiguration()
        {
            // Set before the defaults helper and the configuration constructor run, since both
            // receive this Arguments object.
            Arguments.KestrelInstallation = true;

            // Fills empty database arguments with defaults. It must run before the configuration
            // is built so the configuration sees the filled-in values.
            SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault(Arguments);

            var configuration = new KestrelInstallConfiguration(Arguments, Logger);
            // Adds a file logger at the configuration's log file name, so messages logged from
            // here on are also written to that file.
            AddLogger(new FileLogger(configuration.LogFileName));
            // Copies the base command's Confirm setting onto the configuration.
            configuration.Confirm = Confirm;

            // Reading .Value right away constructs the KestrelInstanceManager here with the
            // current Logger. The instance itself is discarded, so only its constructor's effects
            // remain.
            _ = new Lazy<IInstanceManager>(() => new KestrelInstanceManager(Logger)).Value;

            // Routes pre-install check failures, warnings and information to the logger's error,
            // warning and info methods. CurrentInstanceInformation is left null.
            configuration.PreInstallCheckContext = new PreInstallCheckContext
            {
                ShowCheckFailed = Logger.LogError,
                ShowWarning = Logger.LogWarning,
                ShowInformation = Logger.LogInfo,
                CurrentInstanceInformation = null
            };

            return configuration;
        }
    }
}
