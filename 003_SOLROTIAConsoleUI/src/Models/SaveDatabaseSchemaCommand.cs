/*
 * Builds the action that saves the database schema. The stored SaveSchemaArguments and a logger
 * pass through a new SaveSchemaConfiguration on each call.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.SaveSchema;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

class SaveDatabaseSchemaCommand : BaseCliCommand<SaveSchemaArguments> {
    /// <summary>
    /// No CLICommand tag is given to the base.
    /// </summary>
    public SaveDatabaseSchemaCommand( SaveSchemaArguments arguments ) : base( arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        SaveSchemaConfiguration configuration = new SaveSchemaConfiguration( Arguments, logger );
        return new SaveSchemaAction( configuration );
    }
}
