using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.SupportPackage;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers;

/// <summary>
/// Wraps an <see cref="IProviderLogger"/> to implement <see cref="ILogger"/>
/// so it can be passed to database adapters like <see cref="SqlDatabaseAdapter"/>.
/// </summary>
internal class ContextDatabaseLogger : ILogger
{
    private readonly IProviderLogger providerLogger;

    public ContextDatabaseLogger(IProviderLogger providerLogger)
    {
        this.providerLogger = providerLogger;
    }

    /// <summary>
    /// Stored only; nothing in this wrapper reads it.
    /// </summary>
    public bool DebugMode { get; set; }

    public void LogError(Exception exception)
    {
        providerLogger?.LogError(exception);
    }

    public void LogError(string message)
    {
        providerLogger?.LogError(message);
    }

    public void LogInfo(string message)
    {
        // Intentionally no-op: database adapters emit per-query info logs that are too noisy.
    }

    public void LogWarning(string message)
    {
        providerLogger?.LogWarning(message);
    }
}
