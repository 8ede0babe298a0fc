/*
 * Prepares the database. It does nothing when the existing database already has a version number,
 * or when the run is a SQL migration. Otherwise it creates and tests the database if none existed,
 * then initializes the schema. Each adapter failure returns false.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeployDatabase : InstallStep
{
	public DeployDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		if (Configuration.ExistingDatabaseHasVersionNumber || Configuration.Arguments.IsSqlMigration)
		{
			return true;
		}

		if (!Configuration.ExistingDatabase)
		{
			// If the database has not been create during the config script, then create it
			LogInfo($"Creating database {Configuration.Arguments.DatabaseName}...");

			if (!Configuration.DatabaseAdapter.CreateDatabase())
			{
				LogError("Error while creating the database.");
				return false;
			}
			LogDone();

			LogInfo($"Testing the new database {Configuration.Arguments.DatabaseName}...");
			if (!Configuration.DatabaseAdapter.TestConnection())
			{
				// A failed connection test returns false without logging an error of its own.
				return false;
			}
			LogDone();
		}

		LogInfo($"Initialize schema...");
		if (!Configuration.DatabaseAdapter.InitializeDatabaseSchema())
		{
			return false;
		}
		LogDone();

		return true;
	}
}
