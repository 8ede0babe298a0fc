namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Decrypts the configuration file if it is encrypted.
/// </summary>
public class DecryptConfigFile(IInstallSchedulerConfiguration configuration) : TaskChainStep<IInstallSchedulerConfiguration>(configuration, neverFails: false, rollbackStep: new RollbackConfigFileDecryption(configuration))
{
    /// <inheritdoc />
    protected override bool Run()
    {
        // DecryptConfigFile is set only by ValidateArguments after the user confirms. Otherwise
        // the file is left as it is.
        if (!Configuration.DecryptConfigFile) return true;

        // The rollback step that re-encrypts the file is attached to this step. It runs only when
        // the chain fails.
        Configuration.ChangeConfigEncryption(false);

        return true;
    }
}
