/*
 * Turns recovery kit generation arguments into a GenerateRecoveryKitAction, through a
 * GenerateRecoveryKitConfiguration built with the logger on each call.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class GenerateRecoveryKitCommand : BaseCliCommand<GenerateRecoveryKitArguments> {
    /// <summary>
    /// The factory casts to GenerateRecoveryKitArguments with "as", and the parameter defaults to
    /// null, so Arguments may be null either way.
    /// </summary>
    public GenerateRecoveryKitCommand( GenerateRecoveryKitArguments arguments = null ) : base( CLICommand.GenerateRecoveryKit, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        GenerateRecoveryKitConfiguration configuration = new GenerateRecoveryKitConfiguration( Arguments, logger );
        return new GenerateRecoveryKitAction( configuration );
    }
}
