/*
 * Base for console commands that holds a typed argument set and a CLICommand tag. It derives the
 * command name and log context from them. Subclasses turn the arguments into their console action,
 * and callers can read them as formatted JSON.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;

namespace SOLROTIA.Console.UI.Models;

public abstract class BaseCliCommand<T> : IConsoleCommand where T : SOLROTIACommandArguments, new()
{
    public T Arguments { get; set; }

    public CLICommand Command { get; set; }

    public string CommandName => this.Command.GetCommandName();

    /// <summary>
    /// Arguments is never null after construction, but SOLROTIAPath may be, which leaves the context
    /// ending in an empty segment.
    /// </summary>
    public string Context => "UI - " + this.CommandName + " - " + this.Arguments.SOLROTIAPath;

    public abstract IConsoleAction ToConsoleAction(ILogger logger);

    protected BaseCliCommand(T arguments = null)
        : this(CLICommand.NA, arguments)
    {}

    protected BaseCliCommand(CLICommand command, T arguments = null)
    {
        this.Command = command;
        this.Arguments = arguments ?? new T();
        // This must run after Command is assigned, because CommandName reads it. Later changes to
        // Command do not update Arguments.Command.
        this.Arguments.Command = this.CommandName;
    }

    /// <inheritdoc/>
    public SOLROTIACommandArguments GetArguments() => this.Arguments;

    public string GetResponseFile(bool serializeSensitiveInformation)
    {
        // The flag is passed straight to ToJson unchanged.
        return this.Arguments.ToJson(formatted: true, serializeSensitiveInformation);
    }
}
