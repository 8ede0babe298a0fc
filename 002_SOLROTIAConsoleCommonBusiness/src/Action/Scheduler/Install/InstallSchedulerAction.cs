/*
 * Builds the scheduler install chain. ValidateArguments must run before DecryptConfigFile because
 * it is what sets Configuration.DecryptConfigFile after the user confirms. DecryptConfigFile
 * carries RollbackConfigFileDecryption, which re-encrypts the file under the same flag.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install;

/// <summary>
/// Installs a new Scheduler service.
/// </summary>
public class InstallSchedulerAction : BaseAction<InstallSchedulerConfiguration>
{
	/// <summary>
	/// Creates a new instance of the <see cref="InstallSchedulerAction" /> class.
	/// </summary>
	/// <param name="configuration">Task configuration.</param>
	public InstallSchedulerAction(InstallSchedulerConfiguration configuration) : base(configuration)
	{
	}

	/// <inheritdoc />
	public override string FailedActionMessage => "Scheduler Service Installation failed.";

	/// <inheritdoc />
	protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerConfiguration configuration)
	{
        // InstallService has neither a neverFails flag nor a rollback. ConfigureService is built
        // with neverFails true and records the service as Installed in the database, and it is
        // listed after InstallService.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Installing Scheduler Service..."),
            new CheckInstanceIsValid(configuration),
            new ValidateArguments(configuration),
            new DecryptConfigFile(configuration),
            new InstallService(configuration),
            new SetupSchedulerIdStep(configuration, false),
            new ConfigureService(configuration),
            new ApplySchedulerLeastPermissions(configuration, true),
            new StartSchedulerStep(configuration, false)
        };
    }
}
