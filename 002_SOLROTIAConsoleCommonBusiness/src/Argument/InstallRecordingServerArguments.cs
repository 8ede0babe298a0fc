/*
 * Carries the options for installing a recording server and renders them as a readable summary.
 * Each option is bound through attributes: a JSON name, a long and short command-line name, often
 * a camel-case hidden alias, and a SensitiveInformation mark on the passwords and the secret. The
 * service account is parsed from its string form, and the summary reports either the given zip or
 * the latest downloadable version.
 */
using System;
using System.ComponentModel;
using System.Text;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Newtonsoft.Json;
using ServiceProcess = System.ServiceProcess;

namespace SOLROTIA.Console.Common.Business.Argument
{
    public class InstallRecordingServerArguments : SOLROTIACommandArguments, IAcceptEula, IServiceAccountParameters
    {
        [JsonProperty(PropertyName = "accept-eula")]
        [Description("Indicate that you have read and accepted the EULA")]
        [ArgumentNonValue("accept-eula")]
        [HiddenArgumentNonValue("acceptEula")]
        public bool AcceptEula { get; set; }

        [Description("Certificate Password(optional)")]
        [Argument("certificate-password", "cp")]
        [HiddenArgument("certificatePassword")]
        [SensitiveInformation]
        public string CertificatePassword { get; set; }

        [JsonProperty(PropertyName = "certificate")]
        [Description("Certificate location (optional)")]
        [Argument("certificate", "c")]
        public string CertificatePath { get; set; }

        /// <summary>
        /// Per the descriptions of the admin username and password, both may be omitted when this
        /// key is present.
        /// </summary>
        [JsonProperty(PropertyName = "solrotia-application-key")]
        [Description("Daldevel Server application key (optional)")]
        [Argument("solrotia-application-key", "dak")]
        [HiddenArgument("solrotiaApplicationKey")]
        public string SOLROTIAApplicationKey { get; set; }

        [Description("Daldevel Server application secret (optional)")]
        [Argument("solrotia-application-secret", "das")]
        [HiddenArgument("solrotiaApplicationSecret")]
        [SensitiveInformation]
        public string SOLROTIAApplicationSecret { get; set; }

        [Description("Daldevel Server admin password (optional if solrotiaApplicationKey is present)")]
        [Argument("solrotia-password", "dp")]
        [HiddenArgument("solrotiaPassword")]
        [SensitiveInformation]
        public string SOLROTIAPassword { get; set; }

        [Description("Daldevel Server url")]
        [Argument("solrotia-url", "du")]
        [HiddenArgument("solrotiaUrl")]
        [JsonProperty(PropertyName = "solrotia-url")]
        public string SOLROTIAUrl { get; set; }

        [Description("Daldevel Server admin username (optional if solrotiaApplicationKey is present)")]
        [Argument("solrotia-username", "da")]
        [HiddenArgument("solrotiaUsername")]
        [JsonProperty(PropertyName = "solrotia-username")]
        public string SOLROTIAUserName { get; set; }

        [Description("Recording server hostname")]
        [Argument("hostname", "h")]
        [JsonProperty(PropertyName = "hostname")]
        public string HostName { get; set; }

        [JsonProperty(PropertyName = "installation-path")]
        [Description("Services installation path (optional)")]
        [Argument("installation-path", "i")]
        [HiddenArgument("installationPath")]
        public string InstallationPath { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays null and is distinguishable from 0.
        /// </summary>
        [Description("Maximum parallel processing (optional)")]
        [Argument("parallel", "pa")]
        [JsonProperty(PropertyName = "parallel")]
        public int? MaxParallelProcess { get; set; }

        [JsonProperty(PropertyName = "output-path")]
        [Description("The path where the recording files will be stored (optional)")]
        [Argument("output-path", "op")]
        [HiddenArgument("outputPath")]
        public string OutputFolder { get; set; }

        [JsonProperty(PropertyName = "output-public-path")]
        [Description("The public path where the recording files will be stored. Must be accessible form the server. (optional)")]
        [Argument("output-public-path", "opp")]
        [HiddenArgument("outputPublicPath")]
        public string OutputPublicPath { get; set; }

        /// <summary>
        /// Not nullable: when the option is absent the value is 0, and ToString prints 0.
        /// </summary>
        [Description("Listening port (optional)")]
        [Argument("port", "p")]
        [JsonProperty(PropertyName = "port")]
        public int Port { get; set; }

        /// <summary>
        /// Derived from ServiceAccountString and excluded from JSON, so only the string form is
        /// serialized.
        /// </summary>
        [JsonIgnore]
        public ServiceProcess.ServiceAccount ServiceAccount
        {
            get
            {
                // Parses ignoring case and falls back to LocalSystem on null, empty or unknown
                // text: "networkservice" gives NetworkService, "Admin" gives LocalSystem. Numeric
                // text such as "2" also parses, since Enum.TryParse accepts underlying values.
                return Enum.TryParse(this.ServiceAccountString, true, out ServiceProcess.ServiceAccount serviceAccount)
                    ? serviceAccount
                    : ServiceProcess.ServiceAccount.LocalSystem;
            }
        }

        /// <summary>
        /// Read through ServiceAccount, which turns it into the account type.
        /// </summary>
        [JsonProperty(PropertyName = "service-account")]
        [Description("Type of account for the recording server services." +
                     "Available values are: LocalService, NetworkService, LocalSystem, User")]
        [Argument("service-account", "sa")]
        [HiddenArgument("serviceAccount")]
        public string ServiceAccountString { get; set; }

        /// <summary>
        /// ToString never prints this, even for a User account; only the user name is shown.
        /// </summary>
        [Description("Password for the recording server services when necessary (optional)")]
        [Argument("service-password", "sp")]
        [HiddenArgument("servicePassword")]
        [SensitiveInformation]
        public string ServicePassword { get; set; }

        /// <summary>
        /// Shown in the summary only when ServiceAccount resolves to User.
        /// </summary>
        [JsonProperty(PropertyName = "service-user")]
        [Description("User name for the recording server services when necessary (optional)")]
        [Argument("service-user", "su")]
        [HiddenArgument("serviceUser")]
        public string ServiceUserName { get; set; }

        /// <summary>
        /// Set by a caller that cannot answer questions: the argument wizard then asks nothing.
        /// </summary>
        [JsonIgnore]
        public bool SuppressInteraction { get; set; }

        /// <summary>
        /// When set, BuildFileLocation reports this path instead of querying the latest version.
        /// </summary>
        [JsonProperty(PropertyName = "zip-path")]
        [Description("Service installation zip file location (optional)")]
        [Argument("zip-path", "z")]
        [HiddenArgument("zipPath")]
        public string ZipPath { get; set; }

        /// <summary>
        /// Lists host, port, install path, output folder and source, then the account type, then
        /// the server URL, each value indented four spaces under a resource heading. Other options,
        /// including every password and secret, are left out.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(UIResources.gbRecordingServer);

            sb.AppendLine($"    {UIResources.lblHost}: {HostName}");
            sb.AppendLine($"    {UIResources.lblPort}: {Port}");
            sb.AppendLine($"    {UIResources.gbInstallPath}: {InstallationPath}");
            sb.AppendLine($"    {UIResources.gbRecordingOutputPath}: {OutputFolder}");
            sb.AppendLine();
            // Calls the version repository when no ZipPath is set.
            sb.AppendLine($"    {UIResources.lblSource}: {this.BuildFileLocation()}");

            sb.AppendLine();

            sb.AppendLine(UIResources.gbRecordingServiceAccount);
            sb.AppendLine($"    {UIResources.lblAccountType}: {this.ServiceAccount}");
            // Only a User account adds a name line; built-in accounts print just the type.
            if (this.ServiceAccount == ServiceProcess.ServiceAccount.User)
            {
                sb.AppendLine($"    {UIResources.lblUserName}: {this.ServiceUserName}");
            }
            sb.AppendLine();

            sb.AppendLine(UIResources.gbSOLROTIA);
            sb.AppendLine($"    {UIResources.lblUrl}: {this.SOLROTIAUrl}");
            return sb.ToString();
        }

        /// <summary>
        /// A non-blank ZipPath is returned as is. Otherwise, with latest version 2.1, the result is
        /// the download label followed by " (2.1)"; a null result gives the label alone, and a
        /// failed lookup is logged and also gives the label alone.
        /// </summary>
        private string BuildFileLocation()
        {
            if (!string.IsNullOrWhiteSpace(ZipPath))
            {
                return ZipPath;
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
