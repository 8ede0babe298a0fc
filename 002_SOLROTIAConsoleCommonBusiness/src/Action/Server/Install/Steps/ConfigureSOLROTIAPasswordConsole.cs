/*
 * Stores the console password state and hashed password in the database, using the encryption
 * configuration loaded from the installation path. It is skipped for an existing versioned
 * database unless a SQL migration is running.
 */
using SOLROTIA.Console.Common.Business.Database.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Common.Manager;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps
{
	internal class ConfigureSOLROTIAPasswordConsole : InstallStep
	{
		public ConfigureSOLROTIAPasswordConsole(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
		{ }

		protected override bool Run()
		{
			if (Configuration.ExistingDatabaseHasVersionNumber && !Configuration.Arguments.IsSqlMigration) { return true; }

			LogInfo("Configuring Daldevel Server Console Password...");
			var config = EncryptionConfigManager.GetConfig(Configuration.Arguments.GetSolrotiaFullPath());

			// The state is PasswordDisabled when the disable option is set, and Initialized
			// otherwise. An empty console password is passed to HashPassword as null, so empty and
			// missing passwords are handled alike.
			var updatedPassword = new ConsolePassword()
			{
				PasswordState = Configuration.Arguments.DisablePasswordConsole ? SOLROTIAConsolePasswordState.PasswordDisabled : SOLROTIAConsolePasswordState.Initialized,
				PasswordSaved = UnsafeAdvancedEncryptionManager.HashPassword(Configuration.Arguments.ConsolePassword == string.Empty ? null : Configuration.Arguments.ConsolePassword)
			};

			if (!Configuration.DatabaseAdapter.SetSOLROTIAConsolePassword(updatedPassword, config))
			{
				LogError(MsgResources.TheSOLROTIAPasswordWasNotSaved);
				return false;
			}

			LogDone();
			return true;
		}
	}
}
