/*
 * Holds the shared state of one install run: the parsed arguments, the values that steps produce
 * along the way, and paths derived again on each read. Settable values such as the certificate
 * path, certificate password, app key and secret fall back to the matching argument until a step
 * assigns its own, so a supplied value and a generated one are read the same way. The constructor
 * creates a per-run temp folder for the download. The login and logout methods set and clear the
 * session that other steps pass to server calls.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using Daldevel.Utils;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer
{
    public class InstallRecordingServerConfiguration : IActionConfiguration
    {
        private readonly string tempFolder;
        private string certificatePassword;
        private string certificatePath;
        private string solrotiaApplicationKey;
        private string solrotiaApplicationSecret;
        private string hostName;


        public InstallRecordingServerConfiguration(InstallRecordingServerArguments arguments, ILogger logger)
        {
            Arguments = arguments;
            Logger = logger;
            // The current tick count keeps separate runs from sharing one download folder.
            tempFolder = Path.Combine(Path.GetTempPath(), "RecordingServer", DateTime.Now.Ticks.ToString());
            FileUtils.EnsureDirectoryExists(tempFolder);
        }

        public InstallRecordingServerArguments Arguments { get; }
        public string AuthenticationToken { get; set; }

        public string CertificatePassword
        {
            // The value is null until a step assigns one. An empty string assigned here is
            // returned as it is and is not replaced by the argument, because ?? only falls back on
            // null.
            get => certificatePassword ?? Arguments.CertificatePassword;
            set => certificatePassword = value;
        }

        public string CertificatePath
        {
            get => certificatePath ?? Arguments.CertificatePath;
            set => certificatePath = value;
        }

        public string CollectorOutputFolder =>
            FileUtils.Combine(OutputFolder, "collector");

        public string CollectorServicePath => Path.Combine(InstallationPath, "collector");
        public string DownloadedInstallFile => Path.Combine(tempFolder, "RecordingServer.zip");

        public string SolrotiaApiKey
        {
            get => solrotiaApplicationKey ?? Arguments.SOLROTIAApplicationKey;
            set => solrotiaApplicationKey = value;
        }

        public Guid? SolrotiaApiKeyId { get; set; }

        public string SolrotiaApiKeyPassword
        {
            get => solrotiaApplicationSecret ?? Arguments.SOLROTIAApplicationSecret;
            set => solrotiaApplicationSecret = value;
        }

        public ApiLoginCredentials SolrotiaLogin { get; private set; }
        /// <summary>
        /// CreateOutputFolders sets this flag. When it is true, DeleteOutputFolder removes the
        /// whole output folder instead of only the collector subfolder.
        /// </summary>
        public bool HasCreatedOutpuFolder { get; set; }
        /// <summary>
        /// DeleteExtractedFiles reads this flag to choose between deleting InstallationPath itself
        /// and deleting only its collector and processor subfolders.
        /// </summary>
        public bool HasCreatedServiceFolder { get; set; }
        /// <summary>
        /// True only when both a user name and a password were given as arguments.
        /// </summary>
        public bool HasSolrotiaCredentials => !string.IsNullOrEmpty(Arguments.SOLROTIAUserName) && !string.IsNullOrWhiteSpace(Arguments.SOLROTIAPassword);

        /// <summary>
        /// Computed once and cached: the host name argument if given, else the machine's DNS host
        /// name.
        /// </summary>
        public string HostName =>
            hostName ?? (hostName = Arguments.HostName ?? Dns.GetHostName());

        /// <summary>
        /// Without an argument this falls back to the current working directory, so the collector
        /// and processor service paths become subfolders of it.
        /// </summary>
        public string InstallationPath =>
            !string.IsNullOrWhiteSpace(Arguments.InstallationPath)
                ? FileUtils.GetFullPath(Arguments.InstallationPath)
                : Environment.CurrentDirectory;

        /// <summary>
        /// Connected means a session token is held. The logout method clears the session, after
        /// which DeactivateRecordingServer does nothing.
        /// </summary>
        public bool IsSOLROTIAConnected => SolrotiaLogin?.Token != null;
        public ILogger Logger { get; }

        /// <summary>
        /// Uses the same working-directory fallback as InstallationPath. CollectorOutputFolder is
        /// built under this folder.
        /// </summary>
        public string OutputFolder =>
            !string.IsNullOrWhiteSpace(Arguments.OutputFolder)
                ? FileUtils.GetFullPath(Arguments.OutputFolder)
                : Environment.CurrentDirectory;

        /// <summary>
        /// The public path is used verbatim and is not made absolute, unlike OutputFolder.
        /// </summary>
        public string OutputPublicPath => !string.IsNullOrWhiteSpace(Arguments.OutputPublicPath)
            ? Arguments.OutputPublicPath
            : OutputFolder;

        public int Port => Arguments.Port;
        public string ProcessorServicePath => Path.Combine(InstallationPath, "processor");

        /// <summary>
        /// A given ZipPath is used only if that file exists. Otherwise, including when no ZipPath
        /// was given (ResolvedZipPath is empty), the download path in the temp folder is returned.
        /// </summary>
        public string ZipFilePath => !File.Exists(ResolvedZipPath) ? DownloadedInstallFile : ResolvedZipPath;
        SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;

        private string ResolvedZipPath =>
            !string.IsNullOrWhiteSpace(Arguments.ZipPath) ? FileUtils.GetFullPath(Arguments.ZipPath) : string.Empty;

        public void LoginToSOLROTIA()
        {
            ApiLoginCredentials credentials = new()
            {
                Server = Arguments.SOLROTIAUrl,
                Username = Arguments.SOLROTIAUserName,
                Password = Arguments.SOLROTIAPassword
            };

            // If the login manager throws, the exception propagates and SolrotiaLogin keeps its
            // previous value, because the assignment comes after the call.
            ApiLoginCredentials login = new SOLROTIALoginManager().Login(credentials);
            SolrotiaLogin = login;
        }

        public void LogoutFromSOLROTIA()
        {
            new SOLROTIALoginManager().Logout(SolrotiaLogin);
            SolrotiaLogin = null;
        }
    }
}
