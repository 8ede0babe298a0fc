/*
 * Builds the ordered chain of steps that upgrades an existing server instance in place. Validation
 * and pre-install checks run first, then the web host and scheduler are stopped and the
 * installation and configuration are backed up. Next, new content is deployed and the database
 * upgraded. Saved folders, configuration and the encryption file are then restored before access
 * rights are reset. The host type chooses between IIS and Kestrel steps at three points, and the
 * chain ends by restarting the scheduler and web host and filling in missing settings.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Services.ServiceLocator;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade;

public class UpgradeAction : BaseAction<UpgradeConfiguration>
{
    public UpgradeAction(UpgradeConfiguration configuration) : base(configuration)
    {
    }

    /// <summary>
    /// Several stop and backup steps are built together with a step that does the reverse, such as
    /// StopIIS with StartIIS and BackupInstallation with RestoreInstallationBackup.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(UpgradeConfiguration configuration)
    {
        List<BaseTaskChainStep> stepsBuilder;
        List<BaseTaskChainStep> bootstrapSteps;

        stepsBuilder = new List<BaseTaskChainStep>
        {
            new Start(configuration),
            new Steps.ValidateArguments(configuration),
            new CheckInstanceIsValid(configuration),
            new CheckServerDowngradeVersion(configuration),
            new LoadPreInstallChecks(configuration),
            new EvaluatePreInstallChecks(configuration),
            new ValidateDomainFunctionalLevel(configuration),
            new CheckWritePermission(configuration),
            new ValidateSecurityProvider(configuration),
            new ValidateLicensesJWTTokens(configuration),
            new FixSQLCompatibilityLevel(configuration),
        };

        // Any instance type other than IIS takes the Kestrel branch, which also adds the step from
        // ServiceRegistry.InstallService.NewInstallAncmStep.
        if (IsIIS(configuration))
        {
            stepsBuilder.Add(new StopIIS(configuration, false, new StartIIS(configuration, true)));
            stepsBuilder.Add(new UpgradeAppPool(configuration));
        }
        else
        {
            stepsBuilder.Add(new StopKestrel(configuration, false, new StartKestrel(configuration, true)));
            stepsBuilder.Add(ServiceRegistry.InstallService.NewInstallAncmStep(configuration));
        }

        // Order matters here. Both backups come before DeployContent overwrites the files, and the
        // restores follow deployment so saved folders and settings land on the new content. The
        // encryption file is restored and updated before its access rights are added and then
        // protected.
        bootstrapSteps = new List<BaseTaskChainStep>
        {
            new StopSchedulerStep(configuration, false, new StartSchedulerStep(configuration, true)),
            new SetupSchedulerIdStep(configuration, false),
            new SetupWebAppId(configuration, false),
            new BackupConfiguration(configuration),
            new BackupInstallation(configuration, false, new RestoreInstallationBackup(configuration, true)),
            new Steps.DeployContent(configuration),
            new UpgradeDatabase(configuration),
            new RestoreCustomFolders(configuration, true),
            new RestoreAnomalyDetectionFolder(configuration),
            new RestoreConfiguration(configuration),
            new MergingOldConfigWithNewInstall(configuration, true),
            new RestoringEncryptionFile(configuration, true),
            new UpdateEncryptionFile(configuration, true),
            new AddEncryptionFileAccessRights(configuration),
            new ProtectEncryptionFileAccessRights(configuration),
            new SetLogFilesAccessRights(configuration),
            new SetAppSettingsAccessRights(configuration),
            new RegisterSOLROTIAWindowLogEventSource(configuration, true),
            new UpdateReleaseType(configuration),
            new SaveAccessUriAppSetting(configuration)
        };

        stepsBuilder.AddRange(bootstrapSteps);

        // Feature delegation is configured only for IIS, after content and configuration are in
        // place.
        if (IsIIS(configuration))
        {
            stepsBuilder.Add(new ConfigureFeatureDelegation(configuration));
        }

        // The variable is reused for the closing steps. The scheduler restarts here, before the
        // web host.
        bootstrapSteps = new List<BaseTaskChainStep>
        {
            new LogUpdate(configuration),
        };

        // Vault and scheduler least-permission steps are skipped when the database is SQLite.
        if (configuration.DatabaseAdapter is not SqliteDatabaseAdapter)
        {
            bootstrapSteps.Add(new ApplyVaultLeastPermissions(configuration, true));
            bootstrapSteps.Add(new ApplySchedulerLeastPermissions(configuration, true));
        }

        bootstrapSteps.Add(new StartSchedulerStep(configuration, true));

        stepsBuilder.AddRange(bootstrapSteps);

        if (IsIIS(configuration))
        {
            stepsBuilder.Add(new StartIIS(configuration, true));
        }
        else
        {
            stepsBuilder.Add(new StartKestrel(configuration, true));
        }

        // These run after the web host restarts and add the web application ID and decryption test
        // setting only when absent.
        stepsBuilder.Add(new AddWebAppIDIfMissing(configuration));
        stepsBuilder.Add(new AddDecryptionTestAppSettingIfMissing(configuration));
        stepsBuilder.Add(new LogMessages(configuration));
        return stepsBuilder.ToArray();
    }

    /// <summary>
    /// Base failure handling runs before the rollback message is logged.
    /// </summary>
    protected override void OnFail(object sender, EventArgs e)
    {
        base.OnFail(sender, e);
        LogInfo("Upgrade failed. Initiating rollback...");
    }

    private bool IsIIS(UpgradeConfiguration configuration)
    {
        return configuration.Arguments.InstanceType == Instance.Enums.InstanceType.IIS;
    }
}
