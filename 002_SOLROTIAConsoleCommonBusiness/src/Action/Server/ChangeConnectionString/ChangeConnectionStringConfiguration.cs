using System;
using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.ChangeConnectionString;

/// <summary>
/// Configuration for the Change Connection String action
/// </summary>
public class ChangeConnectionStringConfiguration : IActionConfiguration
{
    /// <summary>
    /// Resolved at most once, on first access; throws when the instance named by SOLROTIAPath cannot be
    /// found.
    /// </summary>
    private readonly Lazy<IInstanceInformation?> instance;
    private readonly Lazy<IInstanceManager> instanceManager;
    private readonly Lazy<ConnectionStringParameters> masterConnectionstringParameters;

    public ChangeConnectionStringConfiguration(ChangeConnetionStringArguments arguments, ILogger logger)
    {
        this.Arguments = arguments;
        this.Logger = logger;
        // The instance type argument decides whether Kestrel or IIS lookups are used; the choice
        // is fixed the first time the manager is needed.
        this.instanceManager = new Lazy<IInstanceManager>(() => this.Arguments.InstanceType == InstanceType.Kestrel ? new KestrelInstanceManager(this.Logger) : new IISInstanceManager(this.Logger));

        this.instance = new Lazy<IInstanceInformation?>(this.GetInstance);
        // Built lazily so the instance is only read when the master parameters are first
        // requested.
        this.masterConnectionstringParameters = new Lazy<ConnectionStringParameters>(this.InitializeMasterConnectionStringParameters);
    }

    /// <summary>
    /// Arguments passed from the command line.
    /// </summary>
    public ChangeConnetionStringArguments Arguments { get; }

    /// <summary>
    ///     Information about the current instance
    /// </summary>
    public IInstanceInformation? Instance => this.instance.Value;

    /// <summary>
    /// Logger used in the configuration
    /// </summary>
    public ILogger Logger { get; }

    /// <summary>
    /// Parameters of connection built from the instance, but overriden with the new ones from the command line
    /// </summary>
    public ConnectionStringParameters MasterConnectionStringParameters => this.masterConnectionstringParameters.Value.Clone();

    /// <summary>
    /// Explicit implementation so the interface exposes the base argument type while the public
    /// property keeps the specific one.
    /// </summary>
    SOLROTIACommandArguments IActionConfiguration.Arguments => this.Arguments;     
        
    /// <summary>
    ///     Gets information about the instance
    /// </summary>
    private IInstanceManager InstanceManager => this.instanceManager.Value;       

    /// <summary>
    /// Take the argument given, for each argument not given, take the corresponding value from the instance
    /// </summary>
    internal static ConnectionStringParameters ApplyArguments(ConnectionStringParameters parameters, ChangeConnetionStringArguments arguments)
    {
        // Works on a clone so the instance-derived parameters passed in are never modified.
        var connectionStringParameters = parameters.Clone();

        // Each option falls back to the instance value when the argument is null, so only options
        // given on the command line override.
        connectionStringParameters.Engine = arguments.Engine ?? parameters.Engine;
        connectionStringParameters.FilePath = arguments.DatabaseFile ?? parameters.FilePath;
        connectionStringParameters.Port = arguments.Port ?? parameters.Port;
        connectionStringParameters.Database = arguments.Database ?? parameters.Database;
        // SQL Server encryption is derived from the flag only when the flag is given; otherwise
        // both keep the instance values.
        if (arguments.EncryptedConnection != null)
        {
            connectionStringParameters.EncryptedConnection = arguments.EncryptedConnection.Value;
            connectionStringParameters.SqlServerEncryption = connectionStringParameters.EncryptedConnection ? SqlConnectionEncryptOption.Mandatory : SqlConnectionEncryptOption.Optional;
        }
        connectionStringParameters.PostgreSqlSslMode = arguments.PostgreSqlSslMode ?? parameters.PostgreSqlSslMode;
        connectionStringParameters.FailoverPartner = arguments.FailoverPartner ?? parameters.FailoverPartner;
        connectionStringParameters.Host = arguments.Host ?? parameters.Host;
        connectionStringParameters.IntegratedSecurity = arguments.IntegratedSecurity ?? parameters.IntegratedSecurity;
        connectionStringParameters.MaxPoolSize = arguments.MaxPoolSize ?? parameters.MaxPoolSize;
        connectionStringParameters.MinPoolSize = arguments.MinPoolSize ?? parameters.MinPoolSize;
        connectionStringParameters.Password = arguments.Password ?? parameters.Password;
        connectionStringParameters.RetryCount = arguments.RetryCount ?? parameters.RetryCount;
        connectionStringParameters.RetryInterval = arguments.RetryInterval ?? parameters.RetryInterval;
        connectionStringParameters.Timeout = arguments.Timeout ?? parameters.Timeout;
        connectionStringParameters.TrustServerCertificate = arguments.TrustServerCertificate ?? parameters.TrustServerCertificate;
        connectionStringParameters.UserId = arguments.UserId ?? parameters.UserId;
        // A given list replaces the instance list entirely, even when empty; it is copied so later
        // changes to the arguments do not leak in.
        connectionStringParameters.CustomSqlProperties = arguments.CustomSqlProperties?.ToList() ?? parameters.CustomSqlProperties;

        return connectionStringParameters;
    }
    
    /// <summary>
    ///     Gets information about the instance
    /// </summary>
    private IInstanceInformation GetInstance()
    {
        string solrotiaAlias = this.Arguments.SOLROTIAPath;

        // A null result becomes a command-argument error rather than a null instance.
        var value = this.InstanceManager.GetInstance(solrotiaAlias);

        if (value == null)
        {
            throw new InvalidCommandArgumentException($"Instance not found: '{solrotiaAlias}'.");
        }

        return value;            
    }
    
    /// <summary>
    /// Gets the connection string of the instance, but using all the argument, the empty are replaced by the one from the instance
    /// </summary>
    private ConnectionStringParameters GetInstanceConnectionParameters()
    {
        // Without a path there is no instance to read, so every value must come from the
        // arguments.
        if (string.IsNullOrWhiteSpace(this.Arguments.SOLROTIAPath))
        {
            return new ConnectionStringParameters();
        }

        // Reads the console connection string of the instance, which triggers the lazy instance
        // lookup and may throw if not found.
        return ConnectionStringParameters.FromSqlConnectionString(this.Instance.Database.ConsoleConnectionString);
    }    

    /// <summary>
    /// Creates the Master connection string parameters, we started by getting the values from the instance connection string, then we override it by the connection string argument
    /// </summary>
    /// <returns>The associated Master connection Parameters</returns>
    private ConnectionStringParameters InitializeMasterConnectionStringParameters()
    {
        var consoleConnectionParameters = this.GetInstanceConnectionParameters();

        // Instance values first, then arguments on top, so command-line values always win.
        return ApplyArguments(consoleConnectionParameters, this.Arguments);
    }   
}
