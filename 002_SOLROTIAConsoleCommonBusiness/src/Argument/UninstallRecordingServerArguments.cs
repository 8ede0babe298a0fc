/*
 * Command-line and JSON arguments for the recording server uninstall.
 */
using SOLROTIA.Console.Common.Attributes;
using System.ComponentModel;
using System;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class UninstallRecordingServerArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// Accepted as removeOutput or r on the command line and as remove-output in JSON; when
        /// false, DeleteOutputFiles does nothing.
        /// </summary>
        [Description("Indicate that you want to remove the output folder containing the recorded sessions")]
        [Argument("removeOutput", new[] { "r" })]
        [JsonProperty(PropertyName = "remove-output")]
        public bool RemoveOutputFolder { get; set; }
    }
}
