/*
 * Binds the recording install CLI command to its arguments. On request, it turns them into an
 * install action whose configuration holds those arguments and the given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models
{
    public class RecordingInstallCommand : BaseCliCommand<InstallRecordingServerArguments>
    {
        public RecordingInstallCommand(InstallRecordingServerArguments arguments) : base(CLICommand.RecordingInstall, arguments)
        {
        }

        public override IConsoleAction ToConsoleAction(ILogger logger)
        {
            return new InstallRecordingServerAction(new InstallRecordingServerConfiguration(Arguments, logger));
        }
    }
}
