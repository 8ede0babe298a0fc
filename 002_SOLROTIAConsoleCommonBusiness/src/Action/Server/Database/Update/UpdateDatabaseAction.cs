/*
 * Updates the database as an ordered chain of steps: announce, check the instance, test the
 * connection, initialize the schema if it is empty, then update. When a step fails, the failure
 * message tells the user to restore a backup.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Update;

public class UpdateDatabaseAction : BaseAction<DatabaseConfiguration>
{
    public UpdateDatabaseAction(DatabaseConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Database update failed. Please restore backup.";

    protected override BaseTaskChainStep[] CreateSteps(DatabaseConfiguration configuration)
    {
        // Schema initialization comes before the update so that the update runs against an
        // initialized schema. The instance and connection checks run before either of them.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Starting to update database..."),
            new ValidateSolrotiaPath(configuration),
            new ValidateConnectionString(configuration),
            new InitializeDatabaseSchema(configuration),
            new UpdateDatabase(configuration)
        };
    }
}
