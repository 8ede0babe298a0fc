using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command;

/// <summary>
/// Base class for SOLROTIA CLI commands. Adds support for listing alternate
/// commands.
/// </summary>
class BaseSOLROTIACommand : Mono.Options.Command
{
    protected BaseSOLROTIACommand(string prototype, string help) : base(prototype, help)
    {
    }

    /// <summary>
    /// Names none by default; override to list related commands.
    /// </summary>
    public virtual IEnumerable<BaseSOLROTIACommand> GetAlternateCommands()
    {
        // Array.Empty returns one cached instance, avoiding per-call allocation.
        return Array.Empty<BaseSOLROTIACommand>();
    }
}
