/*
 * Initializes the database's data source settings once. When settings already exist the step
 * succeeds without changes, and unlike the neighbouring steps it runs whatever the database
 * version or migration flag.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
	internal class ConfigureDataSourceSettings : InstallStep
	{
		public ConfigureDataSourceSettings(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			if (Configuration.DatabaseAdapter.HasDataSourceSettings()) { return true; }

			LogInfo("Configuring database settings...");
			if (!Configuration.DatabaseAdapter.InitializeDataSourceSettings())
			{
				LogError("Error while initializing database settings.");
				return false;
			}

			LogDone();
			return true;
		}
	}
}
