/*
 * Stops the standalone scheduler actions when SQLite is in use, detected either from the engine
 * argument or from the resolved scheduler connection string. It logs the reason and returns false.
 */
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;

public class ValidateStandaloneSchedulerDatabase(InstallSchedulerStandaloneConfiguration configuration) :
    TaskChainStep<InstallSchedulerStandaloneConfiguration>(configuration)
{
    /// <summary>
    /// Both conditions must hold, so a SQLite connection string is rejected even when the engine
    /// argument names another engine.
    /// </summary>
    public static bool IsSupported(DatabaseEngine databaseType, string? connectionString)
    {
        return databaseType != DatabaseEngine.Sqlite &&
               !SqliteClient.IsSqliteConnectionString(connectionString);
    }

    protected override bool Run()
    {
        // Reading SchedulerConnectionString may load the stored connection string from the
        // installed service.
        if (IsSupported(Configuration.Arguments.DatabaseType, Configuration.SchedulerConnectionString))
        {
            return true;
        }

        LogError("SQLite supports only the embedded scheduler. The standalone Scheduler Service is not supported.");
        return false;
    }
}
