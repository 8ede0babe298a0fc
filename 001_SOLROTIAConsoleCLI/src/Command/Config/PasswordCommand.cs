/*
 * Reads the password options into the command's Arguments, then builds a configuration from them
 * and the logger, validates it and runs the action that applies it.
 */
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.Config;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Config;

internal class PasswordCommand : SOLROTIACommand<PasswordCommandArguments>
{
    public PasswordCommand() : base("password", "Configure console password.")
    {
        ArgumentOptionSet<PasswordCommandArguments> options = new ArgumentOptionSet<PasswordCommandArguments>();
        // DisablePassword becomes true for any non-null value the parser passes, so the option's
        // presence alone turns it on.
        options.Add(a => a.DisablePassword, a => Arguments.DisablePassword = a is not null);
        options.Add(a => a.Password, a => Arguments.Password = a);

        SetOptions(options);

    }
    protected override int RunCommand(IEnumerable<string> enumerable)
    {
        ConfigurePasswordConfiguration configuration = new(Arguments, Logger);

        ValidateConsolePassword(configuration);

        ConfigurePasswordAction action = new(configuration);

        // Exit code is 0 when the action succeeds and 1 when it fails.
        return !action.Execute() ? 1 : 0;
    }

}
