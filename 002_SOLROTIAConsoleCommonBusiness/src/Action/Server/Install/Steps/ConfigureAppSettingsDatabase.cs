/*
 * Writes the initial application settings into the database. It is skipped for an existing
 * versioned database unless a SQL migration is running.
 */
using SOLROTIA.Common.Manager;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
	internal class ConfigureAppSettingsDatabase : InstallStep
	{
		public ConfigureAppSettingsDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			if (Configuration.ExistingDatabaseHasVersionNumber && !Configuration.Arguments.IsSqlMigration) { return true; }

			LogInfo("Configuring appSettings Database...");
			// The encryption configuration is loaded from the installation path and passed to
			// SaveAppSettings together with the newly built settings.
			var config = EncryptionConfigManager.GetConfig(Configuration.Arguments.GetSolrotiaFullPath());
			var appSettings = Configuration.Arguments.GetNewAppSettingsDatabase();
			if (!Configuration.DatabaseAdapter.SaveAppSettings(appSettings, config))
			{
				LogError("Error while saving appSettings.");
				return false;
			}

			LogDone();
			return true;
		}
	}
}
