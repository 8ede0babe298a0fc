/*
 * Builds the server diagnostic action from ServerDiagnosticArguments and a logger, through a
 * DiagnosticConfiguration created on each call.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Diagnostic;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class ServerDiagnosticCommand : BaseCliCommand<ServerDiagnosticArguments> {
    /// <summary>
    /// Arguments default to null, and no CLICommand tag goes to the base.
    /// </summary>
    public ServerDiagnosticCommand( ServerDiagnosticArguments arguments = null ) : base( arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        DiagnosticConfiguration configuration = new DiagnosticConfiguration( Arguments, logger );
        return new DiagnosticAction( configuration );
    }
}
