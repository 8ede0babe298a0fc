using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Options for regenerating the encryption keys: the new keys are exported to a
    /// password-protected file before the data is encrypted again with them.
    /// </summary>
    public class RegenerateKeysArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// Set by the desktop console to turn encryption at rest off while the data is encrypted
        /// again.
        /// </summary>
        [JsonProperty(PropertyName = "decrypt-data-at-rest")]
        public bool DecryptDataAtRest { get; set; }

        [Argument("file", "f")]
        [Description("Exported keys file path")]
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        [Argument("password", "pw")]
        [Description("Password for your export keys file")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }

        [Description("Suppress all confirmation message")]
        [ArgumentNonValue("quiet", "q")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}
