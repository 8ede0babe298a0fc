namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Install.Steps;

/// <summary>
/// Encrypts the configuration file again if it was decrypted.
/// </summary>
internal class RollbackConfigFileDecryption(IInstallSchedulerConfiguration configuration) : TaskChainStep<IInstallSchedulerConfiguration>(configuration, true)
{
    /// <inheritdoc />
    protected override bool Run()
    {
        // This uses the same flag as DecryptConfigFile, so it re-encrypts only a file that this
        // install decrypted.
        if (!Configuration.DecryptConfigFile) return true;

        // The constructor passes true as its second argument, so a failure while re-encrypting
        // does not abort the rollback.
        Configuration.ChangeConfigEncryption(true);

        return true;
    }
}
