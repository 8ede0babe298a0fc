/*
 * Pairs the recording update CLI command with its arguments, which are null when none are given,
 * and converts them into an update action. Its configuration takes the logger first and the
 * arguments second, the reverse of the install command.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models
{
    internal class RecordingUpdateCommand : BaseCliCommand<UpdateRecordingServerArguments>
    {
        public RecordingUpdateCommand(UpdateRecordingServerArguments arguments = null) : base(CLICommand.RecordingUpdate, arguments)
        {
        }
        public override IConsoleAction ToConsoleAction(ILogger logger)
        {
            return new UpdateRecordingServerAction(new UpdateRecordingServerConfiguration(logger, Arguments));
        }
    }
}
