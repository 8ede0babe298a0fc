/*
 * Carries the options for installing the Daldevel Gateway: either an explicit msi path or a
 * release type to download. Its ToString builds a short summary for display and picks one of the
 * two. If an msi path is given, it shows that path; otherwise it shows the latest version known
 * for the requested release type.
 */
using System;
using System.ComponentModel;
using System.Text;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action;
using Newtonsoft.Json;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class InstallMsiDaldevelGatewayArguments : SOLROTIACommandArguments
    {
        [Description("Daldevel Gateway server installer msi file")]
        [Argument("gateway-msi")]
        [JsonProperty(PropertyName = "gateway-msi")]
        public string GatewayMsiFilePath { get; set; }

        [Description("Daldevel Gateway server release type. Available values are : Current and Beta. Default value: Current")]
        [Argument("gateway-release-type")]
        [JsonProperty(PropertyName = "gateway-release-type")]
        public string GatewayReleaseType { get; set; }

        public override string ToString()
        {
            StringBuilder arguments = new StringBuilder();

            arguments.AppendLine($"{UIResources.lblSource}");

            if (string.IsNullOrWhiteSpace(this.GatewayMsiFilePath))
            {
                // The parse ignores case, so "current" matches Current. Null, blank or
                // unrecognised text falls back to Current.
                var releaseType = Enum.TryParse(this.GatewayReleaseType, true, out ReleaseType parsedReleaseType) ? parsedReleaseType : ReleaseType.Current;
                object latestVersion = null;
                // Any exception from the version lookup is caught and leaves latestVersion null,
                // as does a null result through ?. In both cases the label is followed by empty
                // text. ToString runs this lookup again on every call.
                try
                {
                    latestVersion = GatewayVersionRepository.GetLatestVersion(releaseType)?.Version;
                }
                catch (Exception)
                {
                    latestVersion = null;
                }

                arguments.AppendLine($"    {UIResources.lblDownload}: {latestVersion}");
            }
            else
            {
                arguments.AppendLine($"    {UIResources.lblInstallFromMsi}: {this.GatewayMsiFilePath}");
            }

            return arguments.ToString();
        }
    }
}
