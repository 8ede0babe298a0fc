/*
 * Command payload carrying a pass phrase and a quiet flag, read from the JSON keys passPhrase and
 * quiet.
 */
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class ConfigurePassPhrase : SOLROTIACommand
    {
        [JsonProperty(PropertyName = "passPhrase")]
        public string PassPhrase { get; set; }

        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }
    }
}
