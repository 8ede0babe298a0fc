/*
 * Holds the options for importing keys from a file: its path, its password (sensitive, so the base
 * ToJson blanks it) and a quiet switch.
 */
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class ImportKeysArguments : SOLROTIACommandArguments
    {
        [Argument("file", "f")]
        [Description("File to import")]
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        [Argument("password", "pw")]
        [Description("Password for your file to import")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }

        /// <summary>
        /// Defaults to false, so confirmation messages are shown unless this is set.
        /// </summary>
        [ArgumentNonValue("quiet", "q")]
        [Description("Suppress all confirmation message")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}
