/*
 * Carries the options for updating a recording server, EULA acceptance and an optional local
 * update zip, and renders a one-heading summary of where the update comes from.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class UpdateRecordingServerArguments : SOLROTIACommandArguments, IAcceptEula
    {
        [JsonProperty(PropertyName = "acceptEula")]
        [Description("Indicate that you have read and accepted the EULA")]
        [ArgumentNonValue("acceptEula")]
        public bool AcceptEula { get; set; }

        /// <summary>
        /// Accepts three command-line names; a non-blank value becomes the configuration's
        /// ZipFilePath and makes DownloadLatestVersion skip the download when the file exists.
        /// </summary>
        [JsonProperty(PropertyName = "updateZip")]
        [Description("Path to a local update zip file")]
        [Argument("updateZip", "u", "zip")]
        public string UpdateZipPath { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(UIResources.gbRecordingServer);
            sb.AppendLine($"{UIResources.lblSource}: {this.BuildFileLocation()}");

            return sb.ToString();
        }

        /// <summary>
        /// Same rule as the install arguments: the local path if set, else the download label with
        /// the latest version, or the label alone if the lookup returns null or throws, the
        /// exception being logged.
        /// </summary>
        private string BuildFileLocation()
        {
            if (!string.IsNullOrWhiteSpace(UpdateZipPath))
            {
                return UpdateZipPath;
            }

            try
            {
                var gateway = SOLROTIAVersionRepository.GetLatestVersion(ReleaseType.Current);
                return UIResources.lblDownloadFromWeb + (gateway != null ? $" ({gateway.Version})" : string.Empty);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().LogError(exception);
                return UIResources.lblDownloadFromWeb;
            }
        }
    }
}
