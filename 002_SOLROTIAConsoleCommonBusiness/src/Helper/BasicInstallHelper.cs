/*
 * Builds the settings for a default one-step install into local IIS: a website, the first free
 * application and pool names, generated passwords, an HTTPS access URL and a physical folder, then
 * hands the result on for database defaults. Application and pool names are resolved lazily and
 * cached, so every field that uses ApplicationName sees the same value. ApplicationName depends on
 * WebSiteName, because free names are checked inside the chosen site.
 */
using System;
using System.Globalization;
using System.Linq;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class BasicInstallHelper
    {
        /// <summary>
        /// Substring(1) drops the leading slash of an application path, so "/brarovan2" yields
        /// "brarovan2_&lt;yyyy-MM-dd&gt;_passwords.txt". The date uses local time.
        /// </summary>
        public static string GetPasswordFileName(string appName)
        {
            string date = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return appName.Substring(1) + "_" + date + "_passwords.txt";
        }

        private readonly InstallArguments arguments;
        private string? applicationName;
        private string? applicationPoolName;
        /// <summary>
        /// Created on first use only, so constructing this class does not contact IIS.
        /// </summary>
        private Lazy<IISHelper> iisHelper;
        private string? websiteName;

        public BasicInstallHelper(InstallArguments arguments)
        {
            this.arguments = arguments;
            this.iisHelper = new(() => new IISHelper());
        }

        private string ApplicationName
        {
            get
            {
                if (applicationName != null)
                {
                    return applicationName;
                }

                // The first free name in the chosen website wins: "/brarovan", then "/brarovan1", "/brarovan2"
                // and so on.
                applicationName = GetIncrementedName("/brarovan", ApplicationExist);

                return applicationName;
            }
        }

        private string AppPoolName
        {
            get
            {
                if (applicationPoolName != null)
                {
                    return applicationPoolName;
                }

                // Pool names follow the same scheme without the slash: "brarovan", "brarovan1", and so on.
                applicationPoolName = GetIncrementedName("brarovan", IISHelper.ApplicationPoolExists);

                return applicationPoolName;
            }
        }

        private IISHelper IISHelper => iisHelper.Value;

        private string WebSiteName
        {
            get
            {
                if (websiteName != null)
                {
                    return websiteName;
                }

                var sites = new IISHelper().GetSites().Select(s => s.Name).ToArray();

                // "Default Web Site" is used whenever a site with exactly that name exists
                // (case-sensitive) or IIS reports no sites. Otherwise the first listed site is
                // chosen, e.g. ["Intranet", "Shop"] gives "Intranet". Only that second case is
                // stored in websiteName.
                if (!sites.Any() || sites.Any(w => string.Equals(w, "Default Web Site", StringComparison.InvariantCulture)))
                {
                    return "Default Web Site";
                }

                websiteName = sites.First();

                return websiteName;
            }
        }

        public BasicInstallArguments GetInstallArguments()
        {
            BasicInstallArguments arguments = new BasicInstallArguments()
            {
                BasicInstallation = true,
                SOLROTIAServerName = "Password Server",
                WebsiteName = WebSiteName,
                WebApplicationName = ApplicationName,
                AppPoolName = AppPoolName,
                DatabaseType = this.arguments.DatabaseType,
                DatabaseFile = this.arguments.DatabaseFile,
                DatabaseIntegratedSecurity = this.arguments.DatabaseIntegratedSecurity,
                CertificatePassword = !String.IsNullOrEmpty(this.arguments.CertificatePassword) ? this.arguments.CertificatePassword : String.Empty,
                CertificatePath = !String.IsNullOrEmpty(this.arguments.CertificatePath) ? this.arguments.CertificatePath : String.Empty,
                ReleaseType = ReleaseType.Current.ToString(),
                DisableEncryptConfig = false,
                EnableTelemetry = true,
                EnableInternetAccess = true,
                EnablePwned = true,
                EnableGravatar = true,
                BlockTorExitNodes = true,
                EnablePushNotification = true,
                EnableServiceUpdateCheck = true,
                DisablePasswordConsole = true,
                RecoveryKitSaveLocation = "Local",
                CreateRecoveryKitPath = Daldevel.Utils.FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BRAROVAN Recovery Kit"),
                BackupEncryptionKeysPassword = GeneratedPassword(),
                InstallScheduler = true,
                AccessUri = ("https://" + System.Net.Dns.GetHostEntry(string.Empty).HostName + $@"{ApplicationName}").ToLowerInvariant(),
                DisableHttps = false,
                PasswordsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                AdministratorUsername = "brarovan-admin",
                AdministratorPassword = GeneratedPassword(),
                AdministratorEmail = string.Empty,
                SOLROTIAPath = GetInstallationFolder()
            };

            // Runs after every field is set, so it works on the final database values.
            SqlExpressInstallHelper.ReplaceEmptyDatabaseInstallArgumentsWithDefault(arguments);

            return arguments;
        }

        private bool ApplicationExist(string appName)
        {
            // The lookup is scoped to the chosen website, so reading ApplicationName resolves
            // WebSiteName first.
            return IISHelper.ApplicationExist(WebSiteName, appName);
        }

        private string GeneratedPassword()
        {
            // Each call runs the generator anew with Length 12, so the backup key password and the
            // administrator password are produced separately.
            var configuration = new PasswordConfiguration { Length = 12 };
            return PasswordGeneratorHelper.Generate(configuration);
        }

        private string GetIncrementedName(string name, Func<string, bool> exist)
        {
            string potentialName = name;
            var iteration = 1;
            // Trace: if "/brarovan" exists, the loop tries "/brarovan1"; if that also exists, it
            // tries "/brarovan2", which is free and returned. The base name itself is returned
            // when exist rejects it at once.
            while (exist(potentialName))
            {
                potentialName = name + iteration;
                iteration++;
            }

            return potentialName;
        }

        private string GetInstallationFolder()
        {
            // Physical path of the site's root virtual directory. The application folder is that
            // path plus the app name without its slash, e.g. "<root>\brarovan".
            var rootPath = new IISHelper().GetVirtualDirectoryPhysicalPath(this.WebSiteName, "/", "/");

            return Daldevel.Utils.FileUtils.Combine(rootPath, ApplicationName.TrimStart('/'));
        }
    }
}
