using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Quiet and the zip path are carried alongside the shared installation path. Without a zip
    /// path the latest version of the release type is downloaded.
    /// </summary>
    public class UpgradeArguments : SOLROTIACommandArguments, IAcceptEula
    {
        [Description("Indicate that you have read and accepted the EULA")]
        [ArgumentNonValue("accept-eula")]
        [HiddenArgumentNonValue("acceptEula")]
        [JsonProperty(PropertyName = "accept-eula")]
        public bool AcceptEula { get; set; }

        [Description("Access URI")]
        [Argument("access-uri")]
        [JsonProperty(PropertyName = "access-uri")]
        public string AccessUri { get; set; }

        [Description("Additional Access URIs")]
        [Argument("additional-access-uris")]
        [JsonProperty(PropertyName = "additional-access-uris")]
        public string[] AdditionalAccessUris { get; set; }

        /// <summary>
        /// Set by the desktop console when the user has been warned about the Office 365
        /// breaking change, so the upgrade logs the warning too.
        /// </summary>
        [JsonProperty(PropertyName = "log-office365-breaking-change-warning")]
        public bool LogOffice365BreakingChangeWarning { get; set; }

        [Description("Suppress all confirmation message")]
        [ArgumentNonValue("quiet", "q")]
        [JsonProperty(PropertyName = "quiet")]
        public bool Quiet { get; set; }

        [Description("Type of release targetted when downloading the latest version. Available values are : Current, Beta, LTS. Default value: Current")]
        [Argument("release-type")]
        [JsonProperty(PropertyName = "release-type")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Version being installed when already known (the desktop console reads it before
        /// starting); otherwise it is read from the zip or the download.
        /// </summary>
        [JsonProperty(PropertyName = "upgrade-version")]
        public string UpgradeVersion { get; set; }

        [Description("Path to a local upgrade zip file. Leave empty to download latest version.")]
        [Argument("upgrade-zip", "u", "zip")]
        [HiddenArgument("upgradeZip")]
        [JsonProperty(PropertyName = "upgrade-zip")]
        public string UpgradeZipPath { get; set; }

        /// <summary>
        /// The summary the desktop program's confirmation page shows, as the upgrade's response
        /// parameters build it.
        /// </summary>
        public override string ToString() => new Response.Upgrade { SOLROTIAInstallationPath = SOLROTIAPath, UpgradeZipPath = UpgradeZipPath }.ToString();
    }
}
