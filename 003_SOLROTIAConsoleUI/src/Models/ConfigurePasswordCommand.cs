/*
 * Turns password-setting arguments into a runnable console action. The command is tagged
 * ConfigSetPassword, and on request it puts its arguments and a logger into a configuration that
 * ConfigurePasswordAction receives.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Config;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class ConfigurePasswordCommand : BaseCliCommand<PasswordCommandArguments> {
    public ConfigurePasswordCommand( PasswordCommandArguments arguments ) : base( CLICommand.ConfigSetPassword, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // A fresh configuration is built on every call, so no two returned actions share one.
        ConfigurePasswordConfiguration configuration = new ConfigurePasswordConfiguration( Arguments, logger );
        return new ConfigurePasswordAction( configuration );
    }
}
