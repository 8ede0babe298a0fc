/*
 * Bound from JSON like the other command payloads. The zip source here uses the key zipPath, while
 * Install uses installZip. The service-account values share the keys serviceAccount,
 * servicePassword and serviceUser.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Response
{
    /// <summary>
    /// Service-account parameters plus the zip source. The constructor fixes Command to "recording
    /// install".
    /// </summary>
    public class RecordingServerInstall : SOLROTIACommand, IServiceAccountParameters
    {
        public RecordingServerInstall()
        {
            this.Command = @"recording install";
        }

        [JsonProperty(PropertyName = "serviceAccount")]
        public string ServiceAccountString { get; set; }

        [JsonProperty(PropertyName = "servicePassword")]
        public string ServicePassword { get; set; }

        [JsonProperty(PropertyName = "serviceUser")]
        public string ServiceUserName { get; set; }

        [JsonProperty(PropertyName = "zipPath")]
        public string InstallationSourceFromZip { get; set; }
    }
}
