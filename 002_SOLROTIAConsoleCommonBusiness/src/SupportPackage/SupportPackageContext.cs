/*
 * Holds the values support package providers read: connection string, installation path, version,
 * instance name, the raw instance object, a logger and options. The constructor is private, so a
 * context comes only from the four static factories, which differ in where the values and the
 * logger come from. Each factory passes a new SupportPackageOptions and wraps its logger in
 * ProviderLoggerAdapter, so Logger and Options are never null. The properties are get-only and
 * fixed once the context is built.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Diagnostic;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;

namespace SOLROTIA.Console.Common.Business.SupportPackage;

/// <summary>
/// Concrete implementation of <see cref="ISupportPackageContext"/> that provides context for support package providers.
/// </summary>
public class SupportPackageContext : ISupportPackageContext
{
    /// <summary>
    /// Creates a simple support package context without instance information.
    /// </summary>
    /// <returns>A new <see cref="SupportPackageContext"/>.</returns>
    public static SupportPackageContext CreateWithoutInstance()
    {
        // The string values and the instance object are all null here, which providers treat as
        // missing: the database providers skip their work and the installation report prints
        // blanks.
        return new SupportPackageContext(
            new ProviderLoggerAdapter(new GeneralAppFileLogger("SupportPackage")),
            null, null, null, null, null,
            new SupportPackageOptions());
    }

    /// <summary>
    /// Creates a context from a <see cref="DiagnosticConfiguration"/>.
    /// </summary>
    public static SupportPackageContext FromDiagnosticConfiguration(DiagnosticConfiguration config)
    {
        if (config == null) throw new ArgumentNullException(nameof(config));

        // The configuration's own logger is wrapped here; the other factories log to a general
        // file logger named "SupportPackage".
        var logger = new ProviderLoggerAdapter(config.Logger);
        // Without an instance path there is no instance to look up (the lookup would throw).
        var instanceInfo = string.IsNullOrEmpty(config.Arguments.SOLROTIAPath) ? null : config.CurrentInstanceInformation;
        // With no instance, the null-conditional reads leave the connection string, path, version
        // and name all null.
        var connectionString = instanceInfo?.ConsoleConnectionString;
        var installPath = instanceInfo?.InstallationPath;
        var version = instanceInfo?.Version;
        var instanceName = instanceInfo?.InstanceName;

        return new SupportPackageContext(
            logger, connectionString, installPath, version, instanceName, instanceInfo,
            new SupportPackageOptions());
    }

    /// <summary>
    /// Creates a context from an <see cref="IInstanceInformation"/>.
    /// </summary>
    public static SupportPackageContext FromInstanceInformation(IInstanceInformation instanceInfo)
    {
        // Each value is read once here, so later changes on the instance object are not seen
        // through the context's string properties; InstanceInformation keeps the object itself.
        if (instanceInfo == null) throw new ArgumentNullException(nameof(instanceInfo));

        var logger = new ProviderLoggerAdapter(new GeneralAppFileLogger("SupportPackage"));
        var connectionString = instanceInfo.ConsoleConnectionString;
        var installPath = instanceInfo.InstallationPath;
        var version = instanceInfo.Version;
        var instanceName = instanceInfo.InstanceName;

        return new SupportPackageContext(
            logger, connectionString, installPath, version, instanceName, instanceInfo,
            new SupportPackageOptions());
    }

    /// <summary>
    /// Creates a context from an <see cref="IInstanceSummary"/>.
    /// </summary>
    public static SupportPackageContext FromInstanceSummary(IInstanceSummary instanceSummary)
    {
        if (instanceSummary == null) throw new ArgumentNullException(nameof(instanceSummary));

        var logger = new ProviderLoggerAdapter(new GeneralAppFileLogger("SupportPackage"));
        var connectionString = instanceSummary.ConsoleConnectionString;
        var installPath = instanceSummary.InstallationPath;
        var version = instanceSummary.Version;
        // The summary exposes its name as Name rather than InstanceName. Passing the summary as
        // InstanceInformation is what lets InstallationInformationProvider add its configuration
        // sections.
        var instanceName = instanceSummary.Name;

        return new SupportPackageContext(
            logger, connectionString, installPath, version, instanceName, instanceSummary,
            new SupportPackageOptions());
    }

    private SupportPackageContext(
        IProviderLogger logger,
        string connectionString,
        string installationPath,
        string version,
        string instanceName,
        object instanceInformation,
        SupportPackageOptions options)
    {
        Logger = logger;
        ConnectionString = connectionString;
        InstallationPath = installationPath;
        Version = version;
        InstanceName = instanceName;
        InstanceInformation = instanceInformation;
        // The fallback only matters for a null argument; every factory shown passes a new
        // instance.
        Options = options ?? new SupportPackageOptions();
    }

    public string ConnectionString { get; }
    public string InstallationPath { get; }
    public object InstanceInformation { get; }
    public string InstanceName { get; }
    public IProviderLogger Logger { get; }
    public SupportPackageOptions Options { get; }
    public string Version { get; }

    /// <summary>
    /// Adapter that implements <see cref="IProviderLogger"/> by delegating to the existing console <see cref="ILogger"/>.
    /// </summary>
    private class ProviderLoggerAdapter : IProviderLogger
    {
        private readonly ILogger consoleLogger;

        public ProviderLoggerAdapter(ILogger consoleLogger)
        {
            this.consoleLogger = consoleLogger;
        }

        public void LogError(string message)
        {
            // A null console logger makes every method a silent no-op. Database adapter messages
            // reach this class through ContextDatabaseLogger, which already drops info messages,
            // while the providers' own info messages pass through LogInfo here.
            consoleLogger?.LogError(message);
        }

        public void LogError(Exception ex)
        {
            consoleLogger?.LogError(ex);
        }

        public void LogInfo(string message)
        {
            consoleLogger?.LogInfo(message);
        }

        public void LogWarning(string message)
        {
            consoleLogger?.LogWarning(message);
        }
    }
}
