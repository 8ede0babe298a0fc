/*
 * Holds the options for installing a Gateway server side by side with an instance, each readable
 * from a command-line argument or a JSON property of the same name. ToString turns them into the
 * summary shown before the install, reporting either the MSI file to use or the version that would
 * be downloaded.
 */
using System;
using System.ComponentModel;
using System.Text;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument.DaldevelGateway
{
    public class InstallDaldevelGatewaySideBySideArguments : SOLROTIACommandArguments
    {
        /// <summary>
        /// Whether this is blank decides between installing from the file and downloading the
        /// latest release.
        /// </summary>
        [Description("Daldevel Gateway server installer msi file")]
        [Argument("gateway-msi")]
        [JsonProperty(PropertyName = "gateway-msi")]
        public string GatewayMsiFilePath { get; set; }

        /// <summary>
        /// Both ports start from DaldevelGatewayServiceInfo defaults and keep them when the option
        /// is not given.
        /// </summary>
        [Description("Daldevel Gateway server http listener port")]
        [Argument("gateway-http-port")]
        [JsonProperty(PropertyName = "gateway-http-port")]
        public int GatewayHttpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultHttpListenerPort;

        [Description("Daldevel Gateway server tcp listener port")]
        [Argument("gateway-tcp-port")]
        [JsonProperty(PropertyName = "gateway-tcp-port")]
        public int GatewayTcpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultTcpListenerPort;

        [Description("Daldevel Gateway server name")]
        [Argument("gateway-server-name")]
        [JsonProperty(PropertyName = "gateway-server-name")]
        public string GatewayServerName { get; set; } = "Daldevel Gateway";

        [Description("Daldevel Gateway server description")]
        [Argument("gateway-server-description")]
        [JsonProperty(PropertyName = "gateway-server-description")]
        public string GatewayServerDescription { get; set; } = string.Empty;

        [Description("Daldevel Gateway server recording path")]
        [Argument("gateway-recording-path")]
        [JsonProperty(PropertyName = "gateway-recording-path")]
        public string GatewayRecordingPath { get; set; }

        /// <summary>
        /// Kept as text and parsed only where needed; ToString parses it without regard to case.
        /// </summary>
        [Description("Daldevel Gateway server release type. Available values are : Current and Beta. Default value: Current")]
        [Argument("gateway-release-type")]
        [JsonProperty(PropertyName = "gateway-release-type")]
        public string GatewayReleaseType { get; set; }

        /// <summary>
        /// Building the summary can query the version service and block while it answers, and an
        /// error from that lookup propagates out of ToString.
        /// </summary>
        public override string ToString()
        {
            var message = new StringBuilder();

            // The SOLROTIAPath value is shown under the instance-name label.
            message.AppendLine($"{UIResources.lblInstanceName}: {this.SOLROTIAPath}");
            message.AppendLine($"{UIResources.lblServerName}: {this.GatewayServerName}");
            message.AppendLine($"{UIResources.lblServerDescription}: {this.GatewayServerDescription}");
            // No MSI path means the installer will be downloaded, so the summary shows the latest
            // published version instead.
            if (string.IsNullOrWhiteSpace(this.GatewayMsiFilePath))
            {
                // A null, blank or unknown release type falls back to Current; "beta" and "Beta"
                // both select Beta.
                if (!Enum.TryParse<ReleaseType>(this.GatewayReleaseType, true, out var releaseType))
                {
                    releaseType = ReleaseType.Current;
                }

                // GetLatestVersion returns null when no version is published, and the version
                // is then left blank here.
                message.AppendLine($"    {UIResources.lblDownload}: {GatewayVersionRepository.GetLatestVersion(releaseType)?.Version}");
            }
            else
            {
                message.AppendLine($"{UIResources.lblInstallFromMsi}: {this.GatewayMsiFilePath}");
            }

            message.AppendLine($"{UIResources.lblHttpListeningPort}: {this.GatewayHttpListenerPort}");
            message.AppendLine($"{UIResources.lblTcpListeningPort}: {this.GatewayTcpListenerPort}");
            message.AppendLine($"{UIResources.lblRecordingStoragePath}: {this.GatewayRecordingPath}");

            return message.ToString();
        }
    }
}
