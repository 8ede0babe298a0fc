/*
 * Scheduler service install command: the service account plus a server URL, an administrator user
 * name and password, and an application key and secret, bound from JSON keys prefixed solrotia.
 * ToString prints only the service-account part and leaves out the URL and every credential.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class SchedulerInstall : SOLROTIACommand, IServiceAccountParameters
    {
        public SchedulerInstall()
        {
            this.Command = @"recording install";
        }

        [JsonProperty(PropertyName = "serviceAccount")]
        public string ServiceAccountString { get; set; }

        [JsonProperty(PropertyName = "servicePassword")]
        public string ServicePassword { get; set; }

        [JsonProperty(PropertyName = "solrotiaUrl")]
        public string SOLROTIAUrl { get; set; }

        [JsonProperty(PropertyName = "solrotiaAdmin")]
        public string SOLROTIAAdminUserName { get; set; }

        [JsonProperty(PropertyName = "solrotiaPassword")]
        public string SOLROTIAAdminPassword { get; set; }

        [JsonProperty(PropertyName = "solrotiaKey")]
        public string SOLROTIAApplicationKey { get; set; }

        [JsonProperty(PropertyName = "solrotiaKeyPassword")]
        public string SOLROTIAApplicationSecret { get; set; }

        [JsonProperty(PropertyName = "serviceUser")]
        public string ServiceUserName { get; set; }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Recording Service Account");
            stringBuilder.AppendLine("Service Account: " + ServiceAccountString);

            // The user name is added only for the exact, case-sensitive value "User"; other
            // account kinds print the account alone.
            if (ServiceAccountString == "User")
            {
                stringBuilder.AppendLine("Service User: " + ServiceUserName);
            }

            return stringBuilder.ToString();
        }
    }
}
