/*
 * JSON form of an encryption-key command. It has the same options as EncryptionKeyArguments except
 * Quiet: a backup file path and password plus one skip flag for each kind of key.
 */
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class EncryptionKey : SOLROTIACommand
    {
        [JsonProperty(PropertyName = "file")]
        public string FilePath { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "skipAttachmentKey")]
        public bool SkipAttachmentKey { get; set; }

        [JsonProperty(PropertyName = "skipLoginKey")]
        public bool SkipLoginKey { get; set; }

        [JsonProperty(PropertyName = "skipPasswordKey")]
        public bool SkipPasswordKey { get; set; }

        /// <summary>
        /// The JSON key is shortened to skipSPKey; skipDataKey below is shortened the same way.
        /// </summary>
        [JsonProperty(PropertyName = "skipSPKey")]
        public bool SkipSecurityProviderKey { get; set; }

        [JsonProperty(PropertyName = "skipTokenKey")]
        public bool SkipTokenKey { get; set; }

        [JsonProperty(PropertyName = "skipDataKey")]
        public bool SkipDataEncryptionKey { get; set; }
    }
}
