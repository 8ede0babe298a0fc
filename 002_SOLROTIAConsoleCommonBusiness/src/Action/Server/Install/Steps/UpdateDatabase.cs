namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

/// <summary>
/// Applies the update scripts shipped with the deployed content to the new or existing database.
/// </summary>
internal class UpdateDatabase : InstallStep
{
    public UpdateDatabase(InstallConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        LogInfo("Updating database...");

        if (!Configuration.DatabaseAdapter.Update(Configuration.DatabaseUpdateScriptsPath))
        {
            LogError("Database update failed. Check the logs for errors.");
            return false;
        }

        LogDone();
        return true;
    }
}
