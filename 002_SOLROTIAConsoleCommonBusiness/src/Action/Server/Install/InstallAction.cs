/*
 * Builds the ordered list of steps for a server install. It starts with a fixed core sequence:
 * deploy content, IIS and the database, configure settings and access rights, then register the
 * app. Optional blocks are appended after it, chosen by the install arguments and by the kind of
 * database adapter. All steps share the one configuration object and run in the order they are
 * added. The content, IIS and database deploy steps each get a matching delete step in their
 * constructor, and so does the gateway MSI download step.
 */
using System.Collections;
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
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Services.ServiceLocator;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install
{
	public class InstallAction : BaseAction<InstallConfiguration>
	{
		public InstallAction(InstallConfiguration configuration) : base(configuration)
		{
		}

		/// <summary>
		/// Message reported when a step in this chain fails.
		/// </summary>
		public override string FailedActionMessage => "Install failed. Initiating rollback...";

		protected override BaseTaskChainStep[] CreateSteps(InstallConfiguration configuration)
		{
			// The instance name joins the website name and the web application name with no
			// separator, for example "Default Web Site" and "/brarovan" give "Default Web Site/brarovan".
			var instanceName = $"{configuration.WebsiteName}{configuration.Arguments.WebApplicationName}";

			var message = $"Starting server deploy [{instanceName} - {configuration.StartDateTimeStamp}]...";

			// An ArrayList is used so that the conditional steps below can be appended after the
			// core sequence; it is turned into a typed array at the end.
			var steps = new ArrayList()
			{
				new Message(configuration, message),
				ServiceRegistry.InstallService.NewInstallSqlExpressStep(configuration),
				new SavePasswordsFile(configuration, false),
				new ValidateArguments(configuration),
				new LoadPreInstallChecks(configuration),
				new EvaluatePreInstallChecks(configuration),
				new DeployContent(configuration, false, new DeleteDeployedContent(configuration, true)),
				new DeployIIS(configuration, false, new DeleteDeployedIIS(configuration, true)),
				new ImportEncryptionKey(configuration),
				new ConfigureWebConfig(configuration, false),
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
				new ConfigureFeatureDelegation(configuration),
				new RegisterApp(configuration, false)
			};

			// The vault least-permissions step is skipped for SQLite adapters. Every other adapter
			// gets it, placed right after RegisterApp.
			if (configuration.DatabaseAdapter is not SqliteDatabaseAdapter)
			{
				steps.Add(new ApplyVaultLeastPermissions(configuration));
			}

			// The recovery kit step is added for every install, after the core steps and before
			// any of the optional blocks.
			steps.Add(new CreateRecoveryKit(configuration));

			// The three migration steps are only added when the install migrates from SQL, and
			// they run in the order written.
			if (configuration.Arguments.IsSqlMigration)
			{
				steps.Add(new RemoveSecurityProviderEncryptionOnUserVaults(configuration, false));
				steps.Add(new MigrateUserSpecificSettings(configuration, false));
				steps.Add(new MigrateAllowUserVaultSetting(configuration, false));
			}

			if (configuration.Arguments.BasicInstallation)
			{
				steps.Add(new ImportCertificateIIS(configuration, false));
			}

			// The scheduler block is install, set the id, optionally apply permissions, then
			// start. For example, with SQLite it is only the three steps InstallSchedulerService,
			// SetupSchedulerIdStep and StartSchedulerStep.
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
				// The MSI is downloaded only when no MSI path was given. A null, empty or
				// whitespace path adds DownloadMsiStep, paired with DeleteDownloadedMsiStep;
				// otherwise InstallMsiStep uses the given file.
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

			// These two steps are always the last ones, whatever optional blocks were added.
			steps.Add(new DeleteTemporaryData(configuration));
			steps.Add(new OpenWebsite(configuration, false));

			// ToArray(typeof(BaseTaskChainStep)) builds a BaseTaskChainStep[] array, so the cast
			// succeeds. An element that is not a BaseTaskChainStep would make ToArray throw
			// InvalidCastException.
			return steps.ToArray(typeof(BaseTaskChainStep)) as BaseTaskChainStep[];
		}
	}
}
