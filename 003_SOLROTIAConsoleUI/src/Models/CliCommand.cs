/*
 * Generic command pairing a CLICommand tag with typed arguments, which GetTypedArguments also
 * returns.
 */
using System;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class CliCommand<T> : BaseCliCommand<T> where T : SOLROTIACommandArguments, new()
{
    /// <summary>
    /// The base call stamps a default T. The body then swaps in the given arguments, or a fresh T,
    /// and stamps that instead.
    /// </summary>
    public CliCommand(CLICommand command, T arguments = null)
        : base(command)
    {
        this.Command = command;
        this.Arguments = arguments ?? new T();
        this.Arguments.Command = this.CommandName;
    }

    public T GetTypedArguments()
    {
        return this.Arguments;
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        throw new NotImplementedException();
    }
}
