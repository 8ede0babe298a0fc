/*
 * Supplies the settings for generating a recovery kit. Credentials, password and kit path pass
 * straight through from the command arguments. InstallArguments rebuilds a complete "server
 * install" argument set from the currently installed instance, built once on first read. The save
 * location is limited to Local or AzureKeyVault, and any other value falls back to Local.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;

public class GenerateRecoveryKitConfiguration : SOLROTIAServerConfiguration<GenerateRecoveryKitArguments>, IGenerateRecoveryKitConfiguration
{
    private readonly Lazy<InstallArguments> installArguments;

    public GenerateRecoveryKitConfiguration(GenerateRecoveryKitArguments arguments, ILogger logger) : base(arguments, logger)
    {
        // The install arguments are built only when first requested, because building them reads
        // the instance and, for IIS instances, queries IIS. An exception from the factory is
        // cached by Lazy and rethrown on later reads.
        this.installArguments = new Lazy<InstallArguments>(this.GetInstallArguments);
    }

    /// <summary>
    /// A new list is created on each read, and it holds exactly these two locations.
    /// </summary>
    public List<RecoveryKitSaveLocation> AllowedSaveLocation => new() { RecoveryKitSaveLocation.Local, RecoveryKitSaveLocation.AzureKeyVault };

    public string AzureClientID => this.Arguments.AzureClientID;

    public string AzureClientSecret => this.Arguments.AzureClientSecret;

    public string AzureKeyVaultUri => this.Arguments.AzureKeyVaultUri;

    public string AzureTenantID => this.Arguments.AzureTenantID;

    public bool CreateRecoveryKit => true;

    public string EncryptionKeysPassword => this.Arguments.EncryptionKeysPassword;

    public InstallArguments InstallArguments => this.installArguments.Value;

    public string RecoveryKitPath => this.Arguments.RecoveryKitPath;

    public bool RecoveryKitResponseTypeIncludePassword => this.Arguments.RecoveryKitResponseTypeIncludePassword;

    public RecoveryKitSaveLocation RecoveryKitSaveLocation
    {

        get
        {
            // For example, "azurekeyvault" parses case-insensitively to AzureKeyVault and is
            // allowed. Text that does not parse, or that parses to a member not in the allowed
            // list, returns Local.
            if (Enum.TryParse<RecoveryKitSaveLocation>(this.Arguments.RecoveryKitSaveLocation, true, out var parsed) && this.AllowedSaveLocation.Contains(parsed))
            {
                return parsed;
            }

            return RecoveryKitSaveLocation.Local;
        }

    }

    private InstallArguments GetInstallArguments()
    {
        // The detailed view supplies most of the values. InstallScheduler and ServiceUserName are
        // read from CurrentInstance.Scheduler instead.
        IInstanceDetailed currentInstance = this.CurrentInstance.ToInstanceDetailed();
        // Both the console and the generic database credentials come from the console user and
        // password. The vault credentials come from the web-app user. The recovery kit save
        // location inside these arguments is always Local, whatever this configuration's own
        // location is. The Disable flags are the inverse of the instance's settings, for example
        // ForceHttps false gives DisableHttps true. The Enable flags, BlockTorExitNodes and
        // RecoveryKitResponseTypeIncludePassword are set to true, while AcceptEula and Quiet are
        // set to false.
        InstallArguments installArguments = new()
        {
            AcceptEula = false,
            AdditionalAccessUris = currentInstance.AdditionalAccessUris,
            // Database
            ConsoleDatabasePassword = currentInstance.ConsolePassword,
            ConsoleDatabaseUsername = currentInstance.ConsoleUserID,
            RecoveryKitSaveLocation = RecoveryKitSaveLocation.Local.ToString(),
            DatabaseConnectionTimeout = currentInstance.DatabaseConnectionTimeout,
            DatabaseFailoverPartner = currentInstance.DatabaseFailoverPartner,
            DatabaseFile = currentInstance.DatabaseFile,
            DatabaseHost = currentInstance.DatabaseHost,
            DatabaseIntegratedSecurity = currentInstance.DatabaseIntegratedSecurity,
            DatabaseMaxPoolSize = currentInstance.DatabaseMaxPoolSize,
            DatabaseMinPoolSize = currentInstance.DatabaseMinPoolSize,
            DatabaseName = currentInstance.DatabaseInitialCatalog,
            DatabasePassword = currentInstance.ConsolePassword,
            DatabaseRetryCount = currentInstance.DatabaseRetryCount,
            DatabaseRetryInterval = currentInstance.DatabaseRetryInterval,
            DatabaseTrustServerCertificate = currentInstance.DatabaseTrustServerCertificate,
            DatabaseType = currentInstance.DatabaseType,
            DatabaseUseEncryptedConnection = currentInstance.DatabaseEncryptedConnection,
            DatabaseUserName = currentInstance.ConsoleUserID,
            // Features
            DisableEncryptConfig = !currentInstance.EncryptConfiguration,
            DisableHttps = !currentInstance.ForceHttps,
            DisablePasswordConsole = !currentInstance.IsConsolePasswordProtected,
            SOLROTIAServerDescription = currentInstance.ServerDescription,
            SOLROTIAServerName = currentInstance.Name,
            EnableTelemetry = true,
            EnableInternetAccess = true,
            EnableGravatar = true,
            EnablePwned = true,
            BlockTorExitNodes = true,
            EnablePushNotification = true,
            EnableServiceUpdateCheck = true,
            // Service
            AccessUri = currentInstance.AccessUri,
            InstallScheduler = CurrentInstance.Scheduler.IsInstalled,
            Quiet = false,
            ReleaseType = currentInstance.ReleaseType.ToString(),
            // Recovery
            RecoveryKitResponseTypeIncludePassword = true,
            SchedulerDatabasePassword = currentInstance.SchedulerPassword,
            SchedulerDatabaseUsername = currentInstance.SchedulerUserID,
            ServiceAccountString = currentInstance.SchedulerServiceAccount.ToString(),
            ServiceUserName = CurrentInstance.Scheduler.UserName,
            VaultDatabasePassword = currentInstance.WebAppPassword,
            VaultDatabaseUsername = currentInstance.WebAppUserID,
            CustomSqlProperties = currentInstance.CustomSqlProperties.ToArray(),
            // Common
            SOLROTIAPath = currentInstance.InstallationPath,
            Command = "server install",
            InstanceType = currentInstance.InstanceType
        };

        // IIS instances also need app pool details. These are read live from IIS using the site
        // and application names in CurrentInstanceInformation, while the website and application
        // names come from the detailed instance.
        if (currentInstance is IISInstanceDetailed iisInstanceDetailed)
        {
            var solrotiaIisDiagnosticInformation = new IISHelper().GetDiagnosticInformation(this.CurrentInstanceInformation.WebSiteName, CurrentInstanceInformation.WebApplicationFullName);

            installArguments.AppPoolIdentityTypeString = solrotiaIisDiagnosticInformation.ApplicationPool.IdentityType.ToString();
            installArguments.AppPoolName = solrotiaIisDiagnosticInformation.ApplicationPool.Name;
            installArguments.AppPoolUserName = solrotiaIisDiagnosticInformation.ApplicationPool.Username;
            installArguments.WebApplicationName = iisInstanceDetailed.WebApplicationFullName;
            installArguments.WebsiteName = iisInstanceDetailed.WebSiteName;
        }

        return installArguments;
    }
}
