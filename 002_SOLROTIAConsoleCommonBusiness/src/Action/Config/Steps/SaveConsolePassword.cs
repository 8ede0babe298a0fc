using SOLROTIA.Console.Common.Business.Database.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Config.Steps;

/// <summary>
/// Stores the new state in the instance's database: the hash of the new password, or no hash and
/// the disabled state.
/// </summary>
internal class SaveConsolePassword : TaskChainStep<ConfigurePasswordConfiguration>
{
    public SaveConsolePassword(ConfigurePasswordConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        bool disable = Configuration.Arguments.DisablePassword;
        var consolePassword = new ConsolePassword
        {
            PasswordState = disable ? SOLROTIAConsolePasswordState.PasswordDisabled : SOLROTIAConsolePasswordState.Initialized,
            PasswordSaved = disable ? null : UnsafeAdvancedEncryptionManager.HashPassword(Configuration.Arguments.Password)
        };

        if (!Configuration.DatabaseAdapter.SetSOLROTIAConsolePassword(consolePassword, Configuration.EncryptionConfig))
        {
            LogError(MsgResources.TheSOLROTIAPasswordWasNotSaved);
            return false;
        }

        LogInfo(disable ? "Console password disabled" : "Console password successfully saved");
        return true;
    }
}
