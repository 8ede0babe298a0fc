/*
 * Install step that initializes the data source settings in a newly created console database, and
 * does nothing when the install targets an existing database.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class ConfigureDataSourceSettings : InstallStep
  {
    private readonly IDatabaseAdapter database;

    public ConfigureDataSourceSettings(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      var connectionString = SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost, Configuration.InstallArguments.DatabaseIntegratedSecurity,
        Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword,
        Configuration.InstallArguments.DatabaseName);

      database = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, Logger);
    }

    protected override bool Run()
    {
      // With an existing database the step succeeds at once and never calls the adapter.
      if (Configuration.InstallArguments.ExistingDatabase)
        return true;

      LogInfo("Configuring database settings...");

      // Any false result from the adapter is logged and fails the step.
      if (!database.InitializeDataSourceSettings())
      {
        LogError("Error while initializing database settings.");
        return false;
      }

      LogDone();

      return true;
    }
  }
}
