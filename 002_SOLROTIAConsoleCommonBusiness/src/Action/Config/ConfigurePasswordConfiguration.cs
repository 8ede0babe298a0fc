using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Config;

/// <summary>
/// The instance whose console password is set, changed or disabled: the current password comes in
/// ConsolePassword, the new one in Password, and DisablePassword turns the password off.
/// </summary>
public class ConfigurePasswordConfiguration : SOLROTIAServerConfiguration<PasswordCommandArguments>
{
    public ConfigurePasswordConfiguration(PasswordCommandArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }
}
