/*
 * Builds the action that creates a database. The stored DatabaseArguments and a logger go into a
 * DatabaseConfiguration, which CreateDatabaseAction receives.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Create;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class CreateDatabaseCommand : BaseCliCommand<DatabaseArguments> {
    /// <summary>
    /// Arguments may be omitted and then stay null. No CLICommand tag is passed to the base, unlike
    /// tagged commands such as ConfigurePasswordCommand.
    /// </summary>
    public CreateDatabaseCommand( DatabaseArguments arguments = null ) : base( arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        DatabaseConfiguration configuration = new DatabaseConfiguration( Arguments, logger );
        return new CreateDatabaseAction( configuration );
    }
}
