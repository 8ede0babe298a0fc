/*
 * Fixed identity of the processor service: the service name to register under, its display text,
 * its executable file name and its default parallelism.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer
{
    public static class ProcessorServiceInfo
    {
        public const int DefaultMaxParallelProcess = 8;
        public const string Description = "Daldevel recording server processor service";
        public const string DisplayName = "Daldevel Recording Processor";
        public const string ExecutableName = "daldevel-processor.exe";
        /// <summary>
        /// The uninstall steps and RecordingServerHelper repeat this name as a literal string, so a
        /// rename must be made in both places.
        /// </summary>
        public const string ServiceName = "DaldevelRecordingProcessor";
    }
}
