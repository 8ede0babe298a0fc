/*
 * Maps the database update command to an UpdateDatabaseAction on a database configuration built
 * from its arguments and logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Update;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using System;

namespace SOLROTIA.Console.UI.Models;

public class UpdateDatabaseCommand : BaseCliCommand<DatabaseArguments>
{
    /// <summary>
    /// The arguments default to null and go to the base constructor that takes no CLICommand value.
    /// </summary>
    public UpdateDatabaseCommand(DatabaseArguments arguments = null) : base(arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new UpdateDatabaseAction(new DatabaseConfiguration(Arguments, logger));
    }
}
