/*
 * Applies requested changes to an existing instance's configuration. Execute first checks the
 * instance and the arguments, then writes each provided setting onto the app settings and rebuilds
 * the three database connection strings by laying the supplied values over the parsed current
 * ones. It then hands the arguments to the web app configuration and saves. For Kestrel instances
 * it then stops the service, updates file access rights and the service definition, and starts the
 * service again. Arguments that are not provided leave the existing values as they are.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Modify;

public class ModifyAction : IConsoleAction
{
    private readonly ModifyConfiguration configuration;

    public ModifyAction(ModifyConfiguration configuration)
    {
        this.configuration = configuration;
    }

    /// <summary>
    /// Throws when the instance itself is invalid and returns false when argument validation fails.
    /// Both checks run before any setting is touched, so a rejected call leaves the instance
    /// unchanged.
    /// </summary>
    public bool Execute()
    {
        IInstanceInformation solrotia = this.configuration.Instance;

        if (!solrotia.IsValid) throw new SolrotiaException("Current Instance is invalid");
        if (!this.ValidateArguments(solrotia)) return false;

        // AppSettings
        this.SetAppSetting(v => solrotia.AppSettings.ServerName = v, this.configuration.Arguments.Name);
        this.SetAppSetting(v => solrotia.AppSettings.ServerDescription = v, this.configuration.Arguments.ServerDescription);
        this.SetAppSetting(v => solrotia.AppSettings.ShowNewVersionIndicator = v, this.configuration.Arguments.ShowNewVersionIndicator);
        // Unlike the other settings, the release type is read from the configuration rather than
        // from the raw arguments. It still goes through the same provided-or-skip rule.
        this.SetAppSetting(v => solrotia.AppSettings.ReleaseType = v, this.configuration.ReleaseType);
        this.SetAppSetting(v => solrotia.AppSettings.ForceHttps = v, this.configuration.Arguments.ForceHttps);
        this.SetAppSetting(v => solrotia.AppSettings.EncryptConfiguration = v, this.configuration.Arguments.EncryptConfiguration);
        this.SetAppSetting(v => solrotia.AppSettings.AccessUri = v, this.configuration.Arguments.AccessUri);
        this.SetAppSetting(v => solrotia.AppSettings.AdditionalAccessUris = v, this.configuration.Arguments.AdditionalAccessUris);
        this.SetAppSetting(v => solrotia.AppSettings.AuthenticationWithMembership = v, this.configuration.Arguments.AuthenticationWithMembership);

        // Connection string
        solrotia.Database.ConsoleConnectionString = this.BuildConnectionString(solrotia.Database.ConsoleConnectionString, this.configuration.Arguments.ConsoleSqlUserID, this.configuration.Arguments.ConsoleSqlPassword);
        // The same database-level arguments (engine, host, catalog, pool and retry values,
        // encryption) are applied to all three connection strings. Only the user ID and password
        // differ per database.
        solrotia.Database.SchedulerConnectionString = this.BuildConnectionString(solrotia.Database.SchedulerConnectionString, this.configuration.Arguments.SchedulerSqlUserID, this.configuration.Arguments.SchedulerSqlPassword);
        solrotia.Database.VaultConnectionString = this.BuildConnectionString(solrotia.Database.VaultConnectionString, this.configuration.Arguments.VaultSqlUserID, this.configuration.Arguments.VaultSqlPassword);

        solrotia.WebApp.SetNewConfiguration(this.configuration.Arguments);

        // Save runs after every in-memory change is made. The Kestrel service steps below run only
        // once the save has returned.
        solrotia.Save();

        if (this.configuration.Arguments.InstanceType == InstanceType.Kestrel)
        {
            // The service name is only available on the Kestrel-specific instance type, so the
            // instance is cast to it here.
            var serviceName = (solrotia as KestrelInstance).InternalServiceName;
            ServiceHelper serviceHelper = new(serviceName);
            KestrelHelper kestrelHelper = new(this.configuration.Logger, this.configuration.Arguments.SOLROTIAPath);

            // The service is stopped before its access rights and service definition change.
            // Starting it again is the last step.
            serviceHelper.Stop(30000);
            kestrelHelper.SetAccessRightOnEncryptionFile(this.configuration.Arguments);
            kestrelHelper.SetAccesRightOnCertificate(this.configuration.Arguments);
            kestrelHelper.UpdateService(this.configuration.Arguments, serviceName);
            serviceHelper.Start();
        }

        return true;
    }

    /// <summary>
    /// Parses the current connection string into parameters and overrides each one only when its
    /// argument is non-null. For example, a current Host of "srv1" with a null DatabaseHost stays
    /// "srv1", while a DatabaseHost of "srv2" replaces it. The result is then rebuilt by the
    /// factory.
    /// </summary>
    private string BuildConnectionString(string connectionString, string userId, string password)
    {
        var connectionStringParameter = ConnectionStringParameters.FromSqlConnectionString(connectionString);

        connectionStringParameter.Engine = this.configuration.Arguments.DatabaseType ?? connectionStringParameter.Engine;
        connectionStringParameter.FilePath = this.configuration.Arguments.DatabaseFile ?? connectionStringParameter.FilePath;
        connectionStringParameter.Host = this.configuration.Arguments.DatabaseHost ?? connectionStringParameter.Host;
        connectionStringParameter.Database = this.configuration.Arguments.DatabaseCatalog ?? connectionStringParameter.Database;

        connectionStringParameter.IntegratedSecurity = this.configuration.Arguments.DatabaseIntegratedSecurity ?? connectionStringParameter.IntegratedSecurity;

        connectionStringParameter.FailoverPartner = this.configuration.Arguments.DatabaseFailoverPartner ?? connectionStringParameter.FailoverPartner;
        connectionStringParameter.MaxPoolSize = this.configuration.Arguments.DatabaseMaxPoolSize ?? connectionStringParameter.MaxPoolSize;
        connectionStringParameter.MinPoolSize = this.configuration.Arguments.DatabaseMinPoolSize ?? connectionStringParameter.MinPoolSize;
        connectionStringParameter.RetryCount = this.configuration.Arguments.DatabaseRetryCount ?? connectionStringParameter.RetryCount;
        connectionStringParameter.RetryInterval = this.configuration.Arguments.DatabaseRetryInterval ?? connectionStringParameter.RetryInterval;
        connectionStringParameter.Timeout = this.configuration.Arguments.DatabaseConnectionTimeout ?? connectionStringParameter.Timeout;
        connectionStringParameter.TrustServerCertificate = this.configuration.Arguments.DatabaseTrustServerCertificate ?? connectionStringParameter.TrustServerCertificate;
        if (this.configuration.Arguments.DatabaseUseEncryptedConnection is not null)
        {
            connectionStringParameter.EncryptedConnection = (bool)this.configuration.Arguments.DatabaseUseEncryptedConnection;
            // The bool is converted through SqlClient's conversion, which maps true to Mandatory
            // and false to Optional. This keeps the provider-specific option in step with the
            // generic flag.
            connectionStringParameter.SqlServerEncryption = (Microsoft.Data.SqlClient.SqlConnectionEncryptOption)connectionStringParameter.EncryptedConnection;
        }

        connectionStringParameter.UserId = userId ?? connectionStringParameter.UserId;
        connectionStringParameter.Password = password ?? connectionStringParameter.Password;
        // This uses IsProvided rather than a null check. A provided argument with a null value
        // clears the list to empty, while an argument that is not provided keeps the existing
        // properties.
        if (this.configuration.Arguments.CustomSqlProperties.IsProvided)
        {
            connectionStringParameter.CustomSqlProperties = this.configuration.Arguments.CustomSqlProperties.Value?.ToList() ?? new();
        }

        return ConnectionStringFactory.BuildConnectionString(connectionStringParameter);
    }

    /// <summary>
    /// The argument is applied only when it was provided, so a provided false or null is still
    /// written. This differs from the null-coalescing used for the database values.
    /// </summary>
    private void SetAppSetting<T>(Action<T> setMethod, InstanceArgument<T> arg)
    {
        if (!arg.IsProvided) return;
        setMethod(arg.Value);
    }

    /// <summary>
    /// Returns true without checking when the current instance version does not support access
    /// URIs. Any validation error is logged before false is returned.
    /// </summary>
    private bool ValidateAccessUris()
    {
        if (!VersionHelper.IsAccessUriSupported(this.configuration.CurrentInstanceInformation.Version)) return true;

        // A null list of additional URIs is treated as empty. The main access URI is then appended
        // only if it was provided.
        var urisToCheck = new List<string>(this.configuration.Arguments.AdditionalAccessUris.Value ?? Array.Empty<string>());
        if (this.configuration.Arguments.AccessUri.IsProvided) urisToCheck.Add(this.configuration.Arguments.AccessUri.Value);

        // The URIs are checked against the HTTPS setting the instance will have after this change:
        // the new argument if one was given, otherwise the current app setting.
        var forceHttps = this.configuration.Arguments.ForceHttps.IsProvided
            ? this.configuration.Arguments.ForceHttps.Value
            : this.configuration.Instance.AppSettings.ForceHttps;

        if (!AccessUrisValidation.ValidateAccessUris(urisToCheck, forceHttps, out var error))
        {
            configuration.Logger.LogError(error);
            return false;
        }

        return true;
    }

    private bool ValidateArguments(IInstanceInformation solrotiaInstance)
    {
        // This check applies only to web apps that are not .NET Core, and only when encryption is
        // explicitly requested as true. It then rejects the NetworkService and LocalService
        // scheduler accounts.
        if (!VersionHelper.IsNetCore(solrotiaInstance.WebApp.Version) && this.configuration.Arguments.EncryptConfiguration.IsProvided && this.configuration.Arguments.EncryptConfiguration.Value)
        {
            if (solrotiaInstance.Scheduler.ServiceAccount == System.ServiceProcess.ServiceAccount.NetworkService || solrotiaInstance.Scheduler.ServiceAccount == System.ServiceProcess.ServiceAccount.LocalService)
            {
                configuration.Logger.LogError($"The web.config encryption cannot be activated because your Scheduler Service Account is {solrotiaInstance.Scheduler.ServiceAccount}");
                return false;
            }
        }

        // URI validation runs when either the main access URI or the additional URIs were
        // supplied.
        if (this.configuration.Arguments.AccessUri.IsProvided || this.configuration.Arguments.AdditionalAccessUris.IsProvided)
        {
            if (!this.ValidateAccessUris()) return false;
        }

        return true;
    }
}
