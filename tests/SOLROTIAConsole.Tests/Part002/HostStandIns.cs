using SOLROTIA.Console.Common.Business.Helper.Log;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The IIS store (SOLROTIA_IIS_CONFIG) and the service store are process-wide, so the classes that use them run one at
/// a time.
/// </summary>
[CollectionDefinition(Name)]
public class HostStandInCollection : ICollectionFixture<HostStandInCollection.TestRegistry>
{
    public const string Name = "Part002 host stand-ins";

    /// <summary>
    /// Services live in Mono's registry, /etc/mono/registry unless MONO_REGISTRY_PATH names another folder. Mono reads
    /// the variable once, at the process's first registry use, so this works only when nothing used the registry
    /// before; the tests remove their services either way.
    /// </summary>
    public sealed class TestRegistry
    {
        public TestRegistry()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "solrotia-tests-registry"));
            }
        }
    }

    /// <summary>
    /// Keeps the errors the steps log, so a test can tell which rule stopped an action.
    /// </summary>
    public sealed class Log : ILogger
    {
        public List<string> Errors { get; } = new();

        public bool DebugMode { get; set; }

        public void LogError(Exception ex) => Errors.Add(ex.Message);

        public void LogError(string message) => Errors.Add(message);

        public void LogInfo(string message)
        {
        }

        public void LogWarning(string message)
        {
        }
    }
}
