/*
 * Holds the inputs for exporting encryption keys: the output file, a password and its
 * confirmation, and a hidden switch for a clear-text export. Both passwords are sensitive and are
 * blanked by the base ToJson unless requested.
 */
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Argument;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class ExportKeysArguments : SOLROTIACommandArguments
    {
        [HiddenArgumentNonValue("as-clear-text", "ctxt")]
        [Description("Export encryption.config as a clear text xml file")]
        [JsonProperty(PropertyName = "as-clear-text")]
        public bool AsClearTextConfig { get; set; }


        /// <summary>
        /// Only stored here; this class does not compare it with Password.
        /// </summary>
        [Argument("cnfPassword", "cnfPw")]
        [Description("Password confirmation")]
        [JsonProperty(PropertyName = "cnfPassword")]
        [SensitiveInformation]
        public string ConfirmPassword { get; set; }

        [Argument("file", "f")]
        [Description("Exported keys file path")]
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        [Argument("password", "pw")]
        [Description("Password for your export keys file")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }
    }
}
