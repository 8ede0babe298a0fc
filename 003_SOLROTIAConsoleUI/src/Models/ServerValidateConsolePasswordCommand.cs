/*
 * Checks the console password by running the validate-password action on the default server
 * configuration. A SolrotiaException from that run becomes a false result carrying the exception's
 * message.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.ValidateConsolePassword;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Enums;
using System;
using System.Runtime.ExceptionServices;

namespace SOLROTIA.Console.UI.Models;

public class ServerValidateConsolePasswordCommand : BaseCliCommand<SOLROTIACommandArguments>
{
    public ServerValidateConsolePasswordCommand(SOLROTIACommandArguments arguments) : base(CLICommand.ValidateConsolePassword, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ValidateConsolePasswordAction<SOLROTIACommandArguments>(new DefaultSOLROTIAServerConfiguration(Arguments, logger));
    }

    /// <summary>
    /// Returns true with a null error when execution succeeds; only SolrotiaException is turned into
    /// false, and other exceptions still propagate.
    /// </summary>
    public (bool isValidPassword, string error) ValidatePassword()
    {
        try
        {
            // The logger comes from the command's Context, so callers supply nothing.
            var action = ToConsoleAction(LogManager.GetLogger(Context));
            action.Execute();
            return (true, null);
        }
        catch (SolrotiaException e)
        {
            return (false, e.Message);
        }   
    }
}
