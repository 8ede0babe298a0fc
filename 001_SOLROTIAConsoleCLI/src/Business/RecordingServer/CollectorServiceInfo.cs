/*
 * Holds the collector service's fixed registration values as compile-time constants that callers
 * read directly: the service name, display name, description, executable file name and a default
 * port.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer
{
    /// <summary>
    /// Provides information related to the collector service. 
    /// </summary>
    internal static class CollectorServiceInfo
    {
        #region Constant(s)
        public const int DefaultPort = 50505;
        public const string Description = "Contoso recording server collector service";
        public const string DisplayName = "Contoso Recording Collector";
        public const string ExecutableName = @"daldevel-collector.exe";
        public const string ServiceName = @"DaldevelRecordingCollector";
        #endregion
    }
}
