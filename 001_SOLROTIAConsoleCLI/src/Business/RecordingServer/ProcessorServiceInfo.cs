/*
 * Holds the processor service's fixed registration values as compile-time constants: the service
 * name, display name, description and executable file name. Unlike the collector, it defines no
 * default port.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer
{
    /// <summary>
    /// Provides information related to the processor service. 
    /// </summary>
    public static class ProcessorServiceInfo
    {
        #region Constant(s)
        public const string Description = "Contoso recording server processor service";
        public const string DisplayName = "Contoso Recording Processor";
        public const string ExecutableName = @"daldevel-processor.exe";
        public const string ServiceName = @"DaldevelRecordingProcessor";
        #endregion
    }
}
