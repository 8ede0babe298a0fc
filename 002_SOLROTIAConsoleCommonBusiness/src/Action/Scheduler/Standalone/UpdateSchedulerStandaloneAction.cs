/*
 * Updates an installed standalone scheduler. It first rejects SQLite and stops the service. It
 * then sets the scheduler id, backs up the configuration and the installation, and deploys new
 * content. Next it reconfigures the service, restores and updates the encryption file and, for
 * engines other than SQLite, reapplies least permissions. Starting the service is always the last
 * step.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;
using Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class UpdateSchedulerStandaloneAction(InstallSchedulerStandaloneConfiguration configuration) : BaseAction<InstallSchedulerStandaloneConfiguration>(configuration)
{
    public override string FailedActionMessage => "Scheduler Service update failed.";

    protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerStandaloneConfiguration configuration)
    {
        var steps = new List<BaseTaskChainStep>()
        {
            new Message(configuration, "Installing Scheduler Service..."),
            new ValidateStandaloneSchedulerDatabase(configuration),
            new StopSchedulerStep(configuration, false, new StartSchedulerStep(configuration, true)),
            new SetupSchedulerIdStep(configuration),
            new BackupConfiguration(configuration),
            new BackupInstallation(configuration, rollbackStep:new RestoreInstallationBackup(configuration, true)),
            new Server.Install.Steps.DeployContent(configuration),
            new ConfigureService(configuration),
            new RestoringEncryptionFile(configuration, true),
                new UpdateEncryptionFile(configuration, true)
        };

        // As in the install action, permissions are reapplied only for engines other than SQLite
        // and before the final start.
        if (configuration.Arguments.DatabaseType != DatabaseEngine.Sqlite)
        {
            steps.Add(new ApplySchedulerLeastPermissions(configuration, true));
        }

        // The start step is appended last, so the service runs again only after deployment,
        // configuration and permissions.
        steps.Add(new StartSchedulerStep(configuration, true));

        return steps.ToArray();
    }
}
