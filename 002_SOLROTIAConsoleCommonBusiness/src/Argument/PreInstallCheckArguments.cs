using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Package whose pre-install checks are run: a local zip, or the latest version of the
    /// release type when no zip is given.
    /// </summary>
    public class PreInstallCheckArguments : SOLROTIACommandArguments
    {
        [Description("Path to a local install zip file. Leave empty to check the latest version.")]
        [Argument("install-zip", "zip")]
        [JsonProperty(PropertyName = "install-zip")]
        public string InstallationZipPath { get; set; }

        [Description("Type of release targetted when downloading the latest version. Available values are : Current, Beta, LTS. Default value: Current")]
        [Argument("release-type")]
        [JsonProperty(PropertyName = "release-type")]
        public string ReleaseType { get; set; }
    }
}
