/*
 * Parameters of a server install command, bound from JSON by the JsonProperty names. They cover
 * the administrator account, the encryption-key backup, the database host and per-database
 * credentials, the IIS site and application, the source zip, the scheduler service account and
 * console password protection. ToString renders a sectioned summary for display. That summary
 * prints none of the password properties and masks the serial key.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Extensions;
using System.Text;
using Newtonsoft.Json;
using CsvHelper.Configuration.Attributes;

namespace SOLROTIA.Console.Common.Business.Response
{
    public class Install : SOLROTIACommand, IServiceAccountParameters
    {
        [JsonProperty(PropertyName = "adminEmail")]
        public string AdministratorEmail { get; set; }

        [JsonProperty(PropertyName = "adminPassword")]
        public string AdministratorPassword { get; set; }

        [JsonProperty(PropertyName = "adminUsername")]
        public string AdministratorUsername { get; set; }

        [JsonProperty(PropertyName = "backupKeysPassword")]
        public string BackupEncryptionKeysPassword { get; set; }

        [JsonProperty(PropertyName = "backupKeysPath")]
        public string BackupEncryptionKeysPath { get; set; }

        [JsonProperty(PropertyName = "databaseConsolePassword")]
        public string ConsoleDatabasePassword { get; set; }

        [JsonProperty(PropertyName = "databaseConsoleUsername")]
        public string ConsoleDatabaseUsername { get; set; }

        [JsonProperty(PropertyName = "databaseHost")]
        public string DatabaseHost { get; set; }

        [JsonProperty(PropertyName = "databaseIntegratedSecurity")]
        public bool DatabaseIntegratedSecurity { get; set; }

        [JsonProperty(PropertyName = "databaseName")]
        public string DatabaseName { get; set; }

        [JsonProperty(PropertyName = "disableEncryptConfig")]
        public bool DisableEncryptConfig { get; set; }

        [JsonProperty(PropertyName = "disableHttps")]
        public bool DisableHttps { get; set; }

        /// <summary>
        /// CsvHelper's Default attribute supplies false when this field is empty in a CSV record.
        /// In JSON the key is disablePassword, not the property name.
        /// </summary>
        [Default(false)]
        [JsonProperty(PropertyName = "disablePassword")]
        public bool DisablePasswordConsole { get; set; }

        [JsonProperty(PropertyName = "serverName")]
        public string SOLROTIAServerName { get; set; }

        [JsonProperty(PropertyName = "serverSerialKey")]
        public string SOLROTIAServerSerialKey { get; set; }

        [JsonProperty(PropertyName = "installZip")]
        public string InstallationSourceFromZip { get; set; }

        [JsonProperty(PropertyName = "webApplicationName")]
        public string InstallationWebApplicationName { get; set; }

        [JsonProperty(PropertyName = "databaseAzure")]
        public bool IsAzureDatabase { get; set; }

        [JsonProperty(PropertyName = "databaseSchedulerPassword")]
        public string SchedulerDatabasePassword { get; set; }

        [JsonProperty(PropertyName = "databaseSchedulerUsername")]
        public string SchedulerDatabaseUsername { get; set; }

        [JsonProperty(PropertyName = "databaseVaultPassword")]
        public string VaultDatabasePassword { get; set; }

        [JsonProperty(PropertyName = "databaseVaultUsername")]
        public string VaultDatabaseUsername { get; set; }

        /// <summary>
        /// The JSON key here is SOLROTIAWebsiteName, unlike the camel-case keys used elsewhere.
        /// </summary>
        [JsonProperty(PropertyName = "SOLROTIAWebsiteName")]
        public string WebsiteName { get; set; }

        [JsonProperty(PropertyName = "installScheduler")]
        public bool InstallSchedulerService { get; set; }

        /// <summary>
        /// These three service-account properties appear in the same form on RecordingServerInstall
        /// and SchedulerInstall, which also implement IServiceAccountParameters.
        /// </summary>
        [JsonProperty(PropertyName = "serviceAccount")]
        public string ServiceAccountString { get; set; }

        [JsonProperty(PropertyName = "servicePassword")]
        public string ServicePassword { get; set; }

        [JsonProperty(PropertyName = "serviceUser")]
        public string ServiceUserName { get; set; }

        /// <summary>
        /// Sections are separated by blank lines. Values are concatenated as they are, so a null
        /// property leaves its label with nothing after it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("General");
            stringBuilder.AppendLine("Name: " + SOLROTIAServerName);
            stringBuilder.AppendLine("Serial: " + GetSerialObfuscated());
            stringBuilder.AppendLine(string.Empty);

            stringBuilder.AppendLine("Database");
            stringBuilder.AppendLine("Server: " + DatabaseHost);
            stringBuilder.AppendLine("Database: " + DatabaseName);
            stringBuilder.AppendLine("Is Azure Database: " + IsAzureDatabase.ToYesNoString());
            stringBuilder.AppendLine("Use Integrated Security: " + DatabaseIntegratedSecurity.ToYesNoString());
            stringBuilder.AppendLine(string.Empty);

            stringBuilder.AppendLine("IIS Settings");
            stringBuilder.AppendLine("Website: " + WebsiteName);
            stringBuilder.AppendLine(string.Empty);

            stringBuilder.AppendLine("Installation Destination");
            stringBuilder.AppendLine("Web Application Name: " + InstallationWebApplicationName);
            stringBuilder.AppendLine("Installation Folder: " + SOLROTIAInstallationPath);
            stringBuilder.AppendLine(string.Empty);

            stringBuilder.AppendLine("Scheduler Service Installation");
            // The service account appears only when the scheduler is to be installed, and the user
            // name only for the account value "User". Otherwise the section prints just the
            // install flag.
            if (InstallSchedulerService)
            {
                stringBuilder.AppendLine("Service Account: " + ServiceAccountString);

                // This is an ordinal, case-sensitive comparison, so "user" would not print the
                // user name.
                if (ServiceAccountString == "User")
                {
                    stringBuilder.AppendLine("Service User: " + ServiceUserName);
                }
            }
            else
            {
                stringBuilder.AppendLine("Install Scheduler: " + InstallSchedulerService.ToYesNoString());
            }
            stringBuilder.AppendLine(string.Empty);

            stringBuilder.AppendLine("Console");
            // Uses bool formatting rather than ToYesNoString, so DisablePasswordConsole false
            // prints "Password Protected: True".
            stringBuilder.AppendLine($"Password Protected: {!DisablePasswordConsole}");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Keeps only the five characters that start at index 24. For a key of five dash-separated
        /// groups of five, such as AAAAA-BBBBB-CCCCC-DDDDD-EEEEE, that is the last group, shown as
        /// XXXXX-XXXXX-XXXXX-XXXXX-EEEEE.
        /// </summary>
        private string GetSerialObfuscated()
        {
            if (string.IsNullOrEmpty(SOLROTIAServerSerialKey))
            {
                return string.Empty;
            }

            try
            {
                return $"XXXXX-XXXXX-XXXXX-XXXXX-{SOLROTIAServerSerialKey.Substring(24,5)}";
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
