/*
 * Generates any missing keys in the encryption file in the installation folder, using the default
 * secure mode. The step does nothing when the existing database already has a version number,
 * unless the run is a SQL migration.
 */
using System;
using Daldevel.Server.EncryptionConfiguration;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class GenerateEncryptFile : InstallStep
{
	public GenerateEncryptFile(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		// So it runs for a new or unversioned database and for every migration.
		if (Configuration.ExistingDatabaseHasVersionNumber && !Configuration.Arguments.IsSqlMigration)
		{
			return true;
		}

		LogInfo($"Generating missing keys in encryption file...");

		EncryptionConfigManager.GenerateEncryptionFile(Configuration.Arguments.GetSolrotiaFullPath(), EncryptionConfigSecureModeHelper.DefaultMode);

		LogDone();

		return true;
	}
}
