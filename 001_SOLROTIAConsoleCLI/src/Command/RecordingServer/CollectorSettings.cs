/*
 * XML-serialized shape of the recording collector's settings file, collector.cfg, with root
 * element Settings. All values, including the port, are kept as strings.
 */
using System.Xml.Serialization;

namespace SOLROTIA.Console.CLI.Command.RecordingServer
{
    [XmlRoot("Settings")]
    public class CollectorSettings
    {
        internal const string FileName = "collector.cfg";

        public string AuthenticationTokenEncrypted { get; set; }
        public string CertificatePasswordEncrypted { get; set; }
        public string CertificatePath { get; set; }
        public string OutputFolder { get; set; }
        public string Port { get; set; }
    }
}
