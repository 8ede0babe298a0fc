/*
 * XML-serialized shape of the recording processor's settings file, processor.cfg, under a Settings
 * root. Numeric values such as the parallel process limit are held as strings.
 */
using System.Xml.Serialization;

namespace SOLROTIA.Console.CLI.Command.RecordingServer
{
    [XmlRoot("Settings")]
    public class ProcessorSettings
    {
        internal const string FileName = "processor.cfg";

        public string SOLROTIAApiKey { get; set; }
        public string SOLROTIAApiKeyPasswordEncrypted { get; set; }
        public string SOLROTIAUrl { get; set; }
        public string MaxParallelProcess { get; set; }
        public string MonitorFolder { get; set; }
        public string OutputFolder { get; set; }
    }
}
