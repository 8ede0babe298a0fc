/*
 * Rollback step that drops the database created during the install, and is skipped when the
 * install used an existing database.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeleteDeployedDatabase : InstallStep
  {
    private readonly IDatabaseAdapter database;

    public DeleteDeployedDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      // No database name is given, as with the master connection in DeployDatabase, because SQL
      // Server cannot drop a database over a connection to that same database.
      var connectionString =
        SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
          Configuration.InstallArguments.DatabaseIntegratedSecurity,
          Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword,
          null);

      database = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, Logger);
    }

    protected override bool Run()
    {
      if (Configuration.InstallArguments.ExistingDatabase)
        return true;

      LogInfo("Deleting database " + Configuration.InstallArguments.DatabaseName + "...");
      // A failed drop is logged and fails the step.
      if (!database.DeleteDatabase(Configuration.InstallArguments.DatabaseName))
      {
        LogError("Error while deleting the database.");
        return false;
      }

      LogDone();

      return true;
    }
  }
}
