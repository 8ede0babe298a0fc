/*
 * Rollback for DeployDatabase. It drops the database only when the install created it, and returns
 * false when the adapter fails to delete it.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeleteDeployedDatabase : InstallStep
{
	public DeleteDeployedDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		// A database that existed before the install is always left in place.
		if (Configuration.ExistingDatabase)
		{
			return true;
		}

		LogInfo($"Deleting database {Configuration.Arguments.DatabaseName}...");

		if (!Configuration.DatabaseAdapter.DeleteDatabase())
		{
			LogError("Error while deleting the database.");
			return false;
		}

		LogDone();
		return true;
	}
}
