/*
 * Holds the shared state of one recording-server installation run. Every step gets this object,
 * reads the command-line arguments through it, and writes back the values it produces: token,
 * certificate, app key and login session. Credential properties return a value set by a step when
 * there is one and otherwise fall back to the matching argument, so later steps see generated
 * values without knowing their source. Path properties turn relative arguments into absolute paths
 * and default to the current directory. LoginToSOLROTIA must run before any step that passes
 * SolrotiaLogin to a manager.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.CLI.Manager;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer
{
    /// <summary>
    /// Configuration of the installation of the Server Recorder services
    /// </summary>
    internal class InstallRecordingServerConfiguration : IActionConfiguration
    {
        /// <summary>
        /// Scratch folder under the system temp path, named from the tick count at construction;
        /// the downloaded archive is placed here.
        /// </summary>
        private readonly string tempFolder;
        /// <summary>
        /// Backing fields for values set by steps; while one is null, its property returns the
        /// matching argument instead, and assigning null restores that fallback.
        /// </summary>
        private SecureString certificatePassword;
        private string certificatePath;
        private string solrotiaApplicationKey;
        private SecureString solrotiaApplicationSecret;
        private string hostName;

        public InstallRecordingServerConfiguration(ILogger logger, InstallRecordingServerArguments arguments)
        {
            Arguments = arguments;
            Logger = logger;

            // Created at construction so DownloadedInstallFile points into an existing directory
            // before any download step writes there.
            tempFolder = Path.Combine(Path.GetTempPath(), "RecordingServer", DateTime.Now.Ticks.ToString());
            FileUtils.EnsureDirectoryExists(tempFolder);
        }

        public InstallRecordingServerArguments Arguments { get; }

        public string AuthenticationToken { get; set; }

        public SecureString CertificatePassword
        {
            get => certificatePassword ?? Arguments.CertificatePassword;
            set => certificatePassword = value;
        }

        public string CertificatePath
        {
            get => certificatePath ?? Arguments.CertificatePath;
            set => certificatePath = value;
        }

        public string CollectorOutputFolder => FileUtils.Combine(OutputFolder, "collector");

        public string CollectorServicePath => Path.Combine(InstallationPath, "collector");

        public string DownloadedInstallFile => Path.Combine(tempFolder, "RecordingServer.zip");

        public string SolrotiaApiKey
        {
            get => solrotiaApplicationKey ?? Arguments.SOLROTIAApplicationKey;
            set => solrotiaApplicationKey = value;
        }


        public Guid? SolrotiaApiKeyId { get; set; }

        public SecureString SolrotiaApiKeyPassword
        {
            get => solrotiaApplicationSecret ?? Arguments.SOLROTIAApplicationSecret;
            set => solrotiaApplicationSecret = value;
        }


        public ApiLoginCredentials SolrotiaLogin { get; private set; }

        public bool HasCreatedOutpuFolder { get; set; }

        public bool HasCreatedServiceFolder { get; set; }

        /// <summary>
        /// Reads the arguments only, not values set by steps; both the user name and the password
        /// must be non-empty.
        /// </summary>
        public bool HasSolrotiaCredentials =>
            !string.IsNullOrEmpty(Arguments.SOLROTIAUserName) && !StringUtils.IsNullOrEmpty(Arguments.SOLROTIAPassword);

        /// <summary>
        /// The argument wins over the DNS host name, and the chosen value is stored in the field so
        /// later reads return the same name.
        /// </summary>
        public string HostName => hostName ?? (hostName = Arguments.HostName ?? Dns.GetHostName());

        public string InstallationPath
        {
            get
            {
                // A relative argument such as "svc", run from C:\work, becomes C:\work\svc; a
                // blank or missing argument falls back to the current directory.
                if (!string.IsNullOrWhiteSpace(Arguments.InstallationPath))
                {
                    return Path.GetFullPath(Arguments.InstallationPath);
                }

                return Environment.CurrentDirectory;
            }
        }

        /// <summary>
        /// Connected means a stored login result with a token; LogoutFromSOLROTIA turns this false
        /// by clearing SolrotiaLogin.
        /// </summary>
        public bool IsSOLROTIAConnected => SolrotiaLogin?.Token != null;

        public ILogger Logger { get; }

        public string OutputFolder
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.OutputFolder))
                {
                    return Path.GetFullPath(Arguments.OutputFolder);
                }

                return Environment.CurrentDirectory;
            }
        }


        public string OutputPublicPath
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.OutputPublicPath))
                {
                    return Arguments.OutputPublicPath;
                }

                return OutputFolder;
            }
        }

        public int Port
        {
            get
            {
                // Blank or non-numeric text such as "abc" gives the collector default port; "8080"
                // gives 8080.
                if (string.IsNullOrWhiteSpace(Arguments.Port) || !int.TryParse(Arguments.Port, out int port))
                {
                    return CollectorServiceInfo.DefaultPort;
                }

                return port;
            }
        }

        public string ProcessorServicePath => Path.Combine(InstallationPath, "processor");

        public string ZipFilePath
        {
            get
            {
                // File.Exists is false for the empty string from ResolvedZipPath, so both an unset
                // and a missing ZipPath lead to the temp download path.
                if (!File.Exists(ResolvedZipPath))
                {
                    return DownloadedInstallFile;
                }

                return ResolvedZipPath;
            }
        }

        private string ResolvedZipPath
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Arguments.ZipPath))
                {
                    return Path.GetFullPath(Arguments.ZipPath);
                }

                return string.Empty;
            }
        }

        public void LoginToSOLROTIA()
        {
            // The secure password is turned into a plain string because the credentials model's
            // Password is a string.
            var apiLoginCredentials = new ApiLoginCredentials
            {
                Server = Arguments.SOLROTIAUrl,
                Username = Arguments.SOLROTIAUserName,
                Password = Arguments.SOLROTIAPassword.FromSecureString()
            };

            var manager =
                new SOLROTIALoginManager()
                    .Login(apiLoginCredentials);
            SolrotiaLogin = manager;
        }

        public void LogoutFromSOLROTIA()
        {
            // SolrotiaLogin is cleared after logout so IsSOLROTIAConnected reports false and the
            // deactivate step skips its remote call.
            new SOLROTIALoginManager().Logout(SolrotiaLogin);
            SolrotiaLogin = null;
        }
    }
}
