using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps.BasicInstallation;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Services.ServiceLocator;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
    /// <summary>
    /// Deploys a server instance run by Kestrel as a Windows service, in the order of
    /// <see cref="InstallAction"/>: content, then the service in place of the IIS site (with its
    /// certificate, rights and firewall rule), keys, database, settings written to appsettings.json,
    /// permissions, then the optional scheduler and gateway. The IIS-only steps (feature
    /// delegation, IIS certificate import) have no Kestrel counterpart.
    /// </summary>
    public class KestrelInstallAction : BaseAction<KestrelInstallConfiguration>
    {
        public KestrelInstallAction(KestrelInstallConfiguration configuration) : base(configuration)
        {
        }

        public override string FailedActionMessage => "Install failed. Initiating rollback...";

        protected override BaseTaskChainStep[] CreateSteps(KestrelInstallConfiguration configuration)
        {
            var message = $"Starting server deploy [{configuration.Arguments.SOLROTIAServerName} - {configuration.StartDateTimeStamp}]...";

            var steps = new List<BaseTaskChainStep>
            {
                new Message(configuration, message),
                ServiceRegistry.InstallService.NewInstallSqlExpressStep(configuration),
                new SavePasswordsFile(configuration, false),
                new ValidateArguments(configuration),
                new LoadPreInstallChecks(configuration),
                new EvaluatePreInstallChecks(configuration),
                new DeployContent(configuration, false, new DeleteDeployedContent(configuration, true)),
                ServiceRegistry.InstallService.NewInstallAncmStep(configuration),
                // The certificate is made before the service and the endpoints that use it.
                new GenerateSelfSignedCertificate(configuration),
                // Registering the service is what makes the instance found at its installation
                // path, as the IIS application does for InstallAction.
                new InstallKestrelService(configuration),
                new ConfigureKestrelServiceUserCertsRight(configuration),
                // As the uninstall's removal of the rule, a firewall rule that cannot be added is
                // reported and does not stop the install (no PowerShell firewall module off Windows).
                new AuthorizeAppInFirewall(configuration, true),
                new ImportEncryptionKey(configuration),
                // Connection strings go to appsettings.json; the web.config parts are skipped when
                // the content has no web.config.
                new ConfigureWebConfig(configuration, false),
                new SetKestrelConfigurationInAppSettingsFile(configuration, false),
                new DeployDatabase(configuration, false, new DeleteDeployedDatabase(configuration, true)),
                new FixSQLCompatibilityLevel(configuration),
                new MigrateLicenses(configuration),
                new UpdateDatabase(configuration),
                new ConfigureDataSourceSettings(configuration, false),
                new GenerateEncryptFile(configuration, false),
                new ConfigureSOLROTIAPasswordConsole(configuration, false),
                new ConfigureAppSettingsDatabase(configuration, false),
                new ConfigureAdministratorUser(configuration, false),
                new SetEncryptionFileAccessRights(configuration),
                new SetLogFilesAccessRights(configuration),
                new SetAppSettingsAccessRights(configuration),
                new RegisterSOLROTIAWindowLogEventSource(configuration),
                new RegisterApp(configuration, false),
                // The service was started before its settings and database existed; a service that
                // stopped meanwhile is started again.
                new StartKestrelService(configuration)
            };

            // SQLite has no server logins, so the least-permission steps run only for other
            // database adapters.
            if (configuration.DatabaseAdapter is not SqliteDatabaseAdapter)
            {
                steps.Add(new ApplyVaultLeastPermissions(configuration));
            }

            steps.Add(new CreateRecoveryKit(configuration));

            if (configuration.Arguments.IsSqlMigration)
            {
                steps.Add(new RemoveSecurityProviderEncryptionOnUserVaults(configuration, false));
                steps.Add(new MigrateUserSpecificSettings(configuration, false));
                steps.Add(new MigrateAllowUserVaultSetting(configuration, false));
            }

            if (configuration.Arguments.InstallScheduler)
            {
                steps.Add(new InstallSchedulerService(configuration));
                steps.Add(new SetupSchedulerIdStep(configuration));
                if (configuration.DatabaseAdapter is not SqliteDatabaseAdapter)
                {
                    steps.Add(new ApplySchedulerLeastPermissions(configuration));
                }

                steps.Add(new StartSchedulerStep(configuration));
            }

            if (configuration.Arguments.InstallDaldevelGateway)
            {
                if (string.IsNullOrWhiteSpace(configuration.Arguments.GatewayMsiFilePath))
                {
                    steps.Add(new DownloadMsiStep(configuration, new DeleteDownloadedMsiStep(configuration)));
                }

                steps.Add(new InstallMsiStep(configuration));
                steps.Add(new ConfigureGatewayServiceStep(configuration, false));
                steps.Add(new StartGatewayServiceStep(configuration));
                steps.Add(new SetGatewayServiceStartModeStep(configuration));
                steps.Add(new CreateDaldevelGatewayRecordStep(configuration));
            }

            steps.Add(new DeleteTemporaryData(configuration));
            steps.Add(new OpenWebsite(configuration, false));

            return steps.ToArray();
        }
    }
}
