/*
 * Install step that creates the database when needed and then prepares its schema. It builds two
 * adapters: one with no database name, used only to create the database, and one bound to the
 * named database for the connection test, schema initialization and upgrade. With an existing
 * database the create and test steps are skipped, but schema initialization and the upgrade still
 * run.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeployDatabase : InstallStep
  {
    private readonly IDatabaseAdapter solrotiaAdapter;
    private readonly IDatabaseAdapter masterAdapter;

    public DeployDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      var masterConnectionString =
        SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
          Configuration.InstallArguments.DatabaseIntegratedSecurity,
          Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword, null);
      masterAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(masterConnectionString, Logger);

      var consoleConnectionString =
        SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
          Configuration.InstallArguments.DatabaseIntegratedSecurity,
          Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword,
          Configuration.InstallArguments.DatabaseName);
      solrotiaAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(consoleConnectionString, Logger);
    }

    protected override bool Run()
    {
      // The adapter calls that return a string report failure as a non-empty message; null or
      // empty means success.
      string exception;

      if (!Configuration.InstallArguments.ExistingDatabase)
      {
        LogInfo("Creating database " + Configuration.InstallArguments.DatabaseName + "...");
        if (!masterAdapter.CreateDatabase(Configuration.InstallArguments.DatabaseName))
        {
          LogError("Error while creating the database.");
          return false;
        }

        LogDone();

        LogInfo("Testing the new database " + Configuration.InstallArguments.DatabaseName + "...");
        exception = solrotiaAdapter.TestConnection();
        if (!string.IsNullOrEmpty(exception))
        {
          LogError("Error while accessing the database." + exception);
          return false;
        }

        LogDone();
      }

      LogInfo("Initialize schema...");
      exception = solrotiaAdapter.InitializeDatabaseSchema();
      if (!string.IsNullOrEmpty(exception))
      {
        LogError("Error while initializing the schema." + exception);
        return false;
      }

      LogDone();

      LogInfo("Upgrading database...");
      try
      {
        // Upgrade scripts are read from the DBScripts folder of the deployed site, so the content
        // has to be deployed before this step runs.
        string scriptPath = Configuration.InstallArguments.GetSolrotiaFullPath() + "\\DBScripts";

        // The step's result is whatever Upgrade returns, and the finally block logs completion
        // even when Upgrade fails or throws.
        return solrotiaAdapter.Upgrade(scriptPath);
      }
      finally
      {
        LogDone();
      }
    }
  }
}
