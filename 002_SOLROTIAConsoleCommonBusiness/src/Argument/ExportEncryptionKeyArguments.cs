using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Export encryption key from SOLROTIA into file.
    /// </summary>
    public class ExportEncryptionKeyArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// Export path
        /// </summary>
        [Argument("file", "f")]
        [Description("Exported keys file path")]
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [Argument("password", "pw")]
        [Description("Password for your export keys file")]
        [JsonProperty(PropertyName = "password")]
        [SensitiveInformation]
        public string Password { get; set; }
    }
}
