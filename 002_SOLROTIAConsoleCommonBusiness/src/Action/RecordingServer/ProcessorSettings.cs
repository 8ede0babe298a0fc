/*
 * Processor settings stored as XML in processor.cfg next to the processor executable; the
 * uninstall reads only OutputFolder from it.
 */
using Daldevel.Utils;
using System;
using System.Xml.Serialization;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer
{
    [XmlRoot("Settings")]
    public class ProcessorSettings
    {
        internal const string FileName = "processor.cfg";

        public string SOLROTIAApiKey { get; set; }

        public string SOLROTIAApiKeyPasswordEncrypted { get; set; }

        public string SOLROTIAUrl { get; set; }

        /// <summary>
        /// Kept as text, while DefaultMaxParallelProcess is an int constant.
        /// </summary>
        public string MaxParallelProcess { get; set; }

        public string MonitorFolder { get; set; }
        public string OutputFolder { get; set; }
    }
}
