/*
 * Builds the ordered step list for installing the standalone scheduler service, with every step
 * sharing one configuration object. The list validates the database and the arguments first. It
 * then imports keys, decrypts the config file, deploys content, installs the service, assigns the
 * scheduler id and configures the service. Starting the service is always the last step.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class InstallSchedulerStandaloneAction(InstallSchedulerStandaloneConfiguration configuration) : BaseAction<InstallSchedulerStandaloneConfiguration>(configuration)
{
    public override string FailedActionMessage => "Scheduler Service Installation failed.";

    protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerStandaloneConfiguration configuration)
    {
        var steps = new List<BaseTaskChainStep>()
        {
            new Message(configuration, "Installing Scheduler Service..."),
            new ValidateStandaloneSchedulerDatabase(configuration),
            new ValidateArgumentsStep(configuration),
            new ImportKeysStep(configuration),
            new DecryptConfigFile(configuration),
            new DeployContent(configuration, false, new DeleteDeployedContent(configuration, true, null)),
            new InstallService(configuration),
            new SetupSchedulerIdStep(configuration),
            new ConfigureService(configuration)
        };

        // The least-permissions step is added only for engines other than SQLite. It goes in after
        // ConfigureService and before the start step, so permissions are applied before the
        // service runs.
        if (configuration.Arguments.DatabaseType != DatabaseEngine.Sqlite)
        {
            steps.Add(new ApplySchedulerLeastPermissions(configuration, true));
        }

        // Appended after the optional permissions step so the service starts only once every
        // preceding step is in the list ahead of it.
        steps.Add(new StartSchedulerStep(configuration));

        return steps.ToArray();
    }
}
