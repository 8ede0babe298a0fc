namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Install the Scheduler Service.
/// </summary>
public class InstallService(IInstallSchedulerConfiguration configuration) : TaskChainStep<IInstallSchedulerConfiguration>(configuration)
{
    /// <inheritdoc />
    protected override bool Run()
    {
        // This step passes no neverFails or rollback arguments. An exception from Install
        // propagates to the chain.
        LogInfo("Installing Scheduler Service...");

        // The user name and password are used only for a User account. ValidateArguments requires
        // both of them in that case.
        Configuration.ServiceManager.Install(Configuration.ServiceAccount, Configuration.ServiceUserName, Configuration.ServicePassword);

        return true;
    }
}
