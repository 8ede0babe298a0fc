/*
 * Turns recovery kit download arguments into a DownloadRecoveryKitAction, through a
 * DownloadRecoveryKitConfiguration built with the logger on each call.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class DownloadRecoveryKitCommand : BaseCliCommand<DownloadRecoveryKitArguments> {
    /// <summary>
    /// The factory casts to DownloadRecoveryKitArguments with "as", and the parameter also defaults
    /// to null, so Arguments may be null either way.
    /// </summary>
    public DownloadRecoveryKitCommand( DownloadRecoveryKitArguments arguments = null ) : base( CLICommand.DownloadRecoveryKit, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        DownloadRecoveryKitConfiguration configuration = new DownloadRecoveryKitConfiguration( Arguments, logger );
        return new DownloadRecoveryKitAction( configuration );
    }
}
