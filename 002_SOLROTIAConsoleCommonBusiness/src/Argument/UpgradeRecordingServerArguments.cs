/*
 * Holds the upgrade command's arguments, read from the command line or from JSON: the EULA
 * acceptance flag that IAcceptEula asks for, and an optional path to a local upgrade zip.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class UpgradeRecordingServerArguments : SOLROTIACommandArguments, IAcceptEula
    {
        /// <summary>
        /// Takes only the long name acceptEula, while the zip path also answers to u and zip.
        /// </summary>
        [Description("Indicate that you have read and accepted the EULA")]
        [Argument("acceptEula")]
        [JsonProperty(PropertyName = "acceptEula")]
        public bool AcceptEula { get; set; }

        /// <summary>
        /// Path to a custom upgrade zip file
        /// </summary>
        [Description("Path to a local upgrade zip file")]
        [Argument("upgradeZip", "u", "zip")]
        [JsonProperty(PropertyName = "upgradeZip")]
        public string UpgradeZipPath { get; set; }
    }
}
