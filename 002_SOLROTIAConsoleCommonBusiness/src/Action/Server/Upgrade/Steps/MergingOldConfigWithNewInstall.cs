/*
 * Reapplies settings from the previous install onto the upgraded one. Connection strings from the
 * current instance information go to the site's store and then to the scheduler service's store.
 * The configuration then merges custom headers and proxies, and the gateway rewrite rule is set
 * again when a gateway is installed and a redirection rule was recorded. Finally,
 * client-certificate negotiation is switched back on if the backed-up web.config had it. Only that
 * last part catches its own errors; exceptions from the earlier writes propagate out of Run.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class MergingOldConfigWithNewInstall : UpgradeStep
    {
        public MergingOldConfigWithNewInstall(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Merging configuration on upgraded install...");

            var connectionStringDataStore = ConnectionStringDataStoreFactory.Get(Configuration.CurrentInstanceInformation, Logger);

            // The three strings are copied from the current instance information and written
            // together, passing along the instance's EncryptConfigFile flag.
            var newConnectionStrings = new ConnectionStrings
            {
                LocalSqlServer = Configuration.CurrentInstanceInformation.ConsoleConnectionString,
                VaultConnectionString = Configuration.CurrentInstanceInformation.VaultConnectionString,
                SchedulerConnectionString = Configuration.CurrentInstanceInformation.SchedulerConnectionString
            };

            connectionStringDataStore.SetConnectionStrings(Configuration.CurrentInstanceInformation.EncryptConfigFile, newConnectionStrings);

            // The scheduler service has its own store, located by its service path, so its
            // connection string is written separately with the same flag.
            var schedulerConnectionStringDataStore = SchedulerServiceConnectionStringDataStoreFactory.Get(Configuration.SchedulerSettings.SchedulerServicePath, Logger);
            schedulerConnectionStringDataStore.SetConnectionString(Configuration.CurrentInstanceInformation.EncryptConfigFile, Configuration.CurrentInstanceInformation.SchedulerConnectionString);

            Configuration.MergeCustomHeaders();
            Configuration.MergeProxys();

            // Both conditions must hold. The rule is rebuilt from the gateway's current HTTP
            // listener port rather than any stored port.
            if (DaldevelGatewayHelper.IsInstalled() && Configuration.HasGatewayRedirectionRule)
            {
                var daldevelGatewayManager = new DaldevelGatewayManager();
                int gatewayListenerPort = daldevelGatewayManager.GetListenerHttpPort();

                var webConfigHelper = CreateWebConfigHelper();
                webConfigHelper.SetDaldevelGatewayRewriteRule(gatewayListenerPort);
            }

            // Runs after all the other writes and decides from the backup file, not from the
            // current web.config.
            RestoreClientCertificateNegotiation();

            LogDone();

            return true;
        }

        /// <summary>
        /// Created anew at each use from the current instance's site name, application full name
        /// and installation path.
        /// </summary>
        private WebConfigHelper CreateWebConfigHelper() => new(
            Configuration.CurrentInstanceInformation.WebSiteName,
            Configuration.CurrentInstanceInformation.WebApplicationFullName,
            Configuration.CurrentInstanceInformation.InstallationPath,
            Logger
        );

        private void RestoreClientCertificateNegotiation()
        {
            var backupWebConfig = Configuration.ConfigurationBackupFiles
                .FirstOrDefault(backup => backup.Filename == "web.config");

            // When there is no web.config backup entry, or its file is gone, there is nothing to
            // compare, so the new setting stays as it is.
            if (backupWebConfig is null || !File.Exists(backupWebConfig.BackupConfigurationFileName))
            {
                return;
            }

            try
            {
                var document = XDocument.Load(backupWebConfig.BackupConfigurationFileName);
                // Only the first access element is read. A missing element or sslFlags attribute
                // becomes an empty string, which splits into no flags and returns early.
                var sslFlags = document
                    .Descendants("access")
                    .FirstOrDefault()?
                    .Attribute("sslFlags")?
                    .Value ?? string.Empty;

                // Flags are comma-separated and trimmed, and the match ignores case. For example,
                // "Ssl, sslnegotiatecert" gives two entries and matches the second.
                var sslFlagsList = sslFlags.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                var hasClientCertificateNegotiation = sslFlagsList.Any(flag =>
                    string.Equals(flag, "SslNegotiateCert", StringComparison.OrdinalIgnoreCase));

                if (!hasClientCertificateNegotiation)
                {
                    return;
                }

                var webConfigHelper = CreateWebConfigHelper();
                webConfigHelper.SetClientCertificateNegotiation(true);
            }
            catch (Exception exception)
            {
                // A malformed backup or a failed write only produces a warning; Run still returns
                // true.
                LogWarning("Could not preserve client certificate negotiation from backup web.config: " + exception.Message);
            }
        }
    }
}
