/*
 * Holds the options for installing the scheduler service: the account type as raw text, the
 * credentials for a user account, an EULA acceptance flag and a quiet flag. Each option is tagged
 * with its argument names and its JSON key. The typed account is parsed on demand from the raw
 * text, and ToString builds a short summary from that same text.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Extensions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ServiceProcess;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class InstallSchedulerArguments : SOLROTIACommandArguments, IServiceAccountParameters, IAcceptEula
    {
        [Argument("service-account", ["sa"])]
        [HiddenArgument("serviceAccount")]
        [Description("Type of account for the scheduler service. Available values are: LocalService, NetworkService, LocalSystem or User")]
        [JsonProperty(PropertyName = "service-account")]
        public string ServiceAccountString { get; set; }
        /// <summary>
        /// Generic Enum.TryParse is case-sensitive and also accepts numeric text, so "User" and "3"
        /// both give User. Null, "user" or any unknown text fall back to default, which is
        /// LocalService. JsonIgnore keeps this derived value out of the JSON.
        /// </summary>
        [JsonIgnore]
        public ServiceAccount ServiceAccount => Enum.TryParse(ServiceAccountString, out ServiceAccount value) ? value : default;
        [Argument("service-password", ["sp"])]
        [HiddenArgument("servicePassword")]
        [Description("Password for the scheduler service when necessary")]
        [JsonProperty(PropertyName = "service-password")]
        [SensitiveInformation]
        public string ServicePassword { get; set; }
        [Argument("service-user", ["su"])]
        [HiddenArgument("serviceUser")]
        [Description("User name for the scheduler service when necessary")]
        [JsonProperty(PropertyName = "service-user")]
        public string ServiceUserName { get; set; }

        [ArgumentNonValue("accept-eula", [])]
        [HiddenArgumentNonValue("acceptEula")]
        [Description("Indicate that you have read and accepted the EULA")]
        [JsonProperty(PropertyName = "accept-eula")]
        public bool AcceptEula { get; set; }

        [ArgumentNonValue("quiet", ["q"])]
        [Description("Suppress all confirmation message")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }

        /// <summary>
        /// Compares the raw string rather than the parsed value, so only the exact text "User" adds
        /// the user line. ServicePassword is never written to the summary.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(UIResources.lblSchedulerStatus);
            sb.AppendLine($"{UIResources.lblServiceAccount}: {ServiceAccountString}");
            if (ServiceAccountString == nameof(ServiceAccount.User))
            {
                sb.AppendLine($"{UIResources.lblUser}: {ServiceUserName}");
            }

            return sb.ToString();
        }
    }
}
