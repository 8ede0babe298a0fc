/*
 * Turns the recording-server uninstall CLI command into a console action by wrapping the logger
 * and the command's arguments in a configuration object.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models
{
    public class RecordingUninstallCommand : BaseCliCommand<UninstallRecordingServerArguments>
    {
        /// <summary>
        /// Arguments may be omitted; the null default goes to the base unchanged, together with the
        /// command identifier.
        /// </summary>
        public RecordingUninstallCommand(UninstallRecordingServerArguments? arguments = null) : base(CLICommand.RecordingUninstall, arguments)
        {
        }

        /// <summary>
        /// Each call builds a new action and configuration.
        /// </summary>
        public override IConsoleAction? ToConsoleAction(ILogger logger)
        {
            return new UninstallRecordingServerAction(
                new UninstallRecordingServerConfiguration(logger, Arguments));
        }
    }
}
