/*
 * Carries scheduler service credentials as a command payload; its three string properties map to
 * the JSON keys serviceAccount, servicePassword and serviceUser through Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class Scheduler : SOLROTIACommand
    {
        #region Properties
        [JsonProperty(PropertyName = "serviceAccount")]
        public string ServiceAccountString { get; set; }
        [JsonProperty(PropertyName = "servicePassword")]
        public string ServicePassword { get; set; }
        [JsonProperty(PropertyName = "serviceUser")]
        public string ServiceUserName { get; set; }
        #endregion

        #region Constructor
        public Scheduler()
        {}
        #endregion
    }
}
