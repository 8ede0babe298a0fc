/*
 * Fixed identity of the collector service: the service name to register under, its display text,
 * its executable file name and its default port.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer
{
    public static class CollectorServiceInfo
    {
        public const int DefaultPort = 50505;
        public const string Description = "Daldevel recording server collector service";
        public const string DisplayName = "Daldevel Recording Collector";
        public const string ExecutableName = "daldevel-collector.exe";
        /// <summary>
        /// The uninstall steps and RecordingServerHelper repeat this name as a literal string, so
        /// changing it here alone does not change the service they look up.
        /// </summary>
        public const string ServiceName = "DaldevelRecordingCollector";
    }
}
