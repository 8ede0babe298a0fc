using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Argument to import server SOLROTIA encryption keys
    /// </summary>
    public class ImportEncryptionKeyArguments: SOLROTIACommandArguments
    {
        /// <summary>
        /// Get or set the key file path
        /// </summary>
        [Argument("file", "f")]
        [Description("File to import")]
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        /// <summary>
        /// Get or set password associated to key file
        /// </summary>
        [Argument("password", "pw")]
        [Description("Password for your file to import")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [quiet] (All confirmation will be bypassed)
        /// </summary>
        [ArgumentNonValue("quiet", "q")]
        [Description("Suppress all confirmation message")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}
