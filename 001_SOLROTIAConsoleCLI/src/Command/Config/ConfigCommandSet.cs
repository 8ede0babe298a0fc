/*
 * Groups the password subcommand under a command set named config.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.Config;

internal class ConfigCommandSet : CommandSet 
{
    public ConfigCommandSet() : base("config")
    {
        Add(new PasswordCommand());
    }
}
