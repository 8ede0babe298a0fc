/*
 * Collector settings stored as XML in collector.cfg next to the collector executable; the
 * uninstall reads only OutputFolder from it.
 */
using Daldevel.Utils;
using System;
using System.Xml.Serialization;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer
{
    /// <summary>
    /// ProcessorSettings uses the same root element name, so the two files are told apart only by
    /// file name.
    /// </summary>
    [XmlRoot("Settings")]
    public class CollectorSettings
    {
        internal const string FileName = "collector.cfg";

        public string AuthenticationTokenEncrypted { get; set; }

        public string CertificatePasswordEncrypted { get; set; }

        public string CertificatePath { get; set; }

        public string OutputFolder { get; set; }

        /// <summary>
        /// Kept as text, while DefaultPort is an int constant.
        /// </summary>
        public string Port { get; set; }
    }
}
