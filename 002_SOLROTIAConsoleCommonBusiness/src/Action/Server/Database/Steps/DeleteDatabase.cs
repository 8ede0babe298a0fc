/*
 * Chain step that deletes the database through the adapter. It returns true whenever the delete
 * call comes back without throwing.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Steps;

public class DeleteDatabase : TaskChainStep<DatabaseConfiguration>
{
    public DeleteDatabase(DatabaseConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Deleting database...");
        Configuration.ActionDatabaseAdapter.DeleteDatabase();
        return true;
    }
}
