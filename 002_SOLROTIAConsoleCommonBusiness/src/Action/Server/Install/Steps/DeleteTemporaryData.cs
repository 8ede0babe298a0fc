/*
 * Cleans up after the install. It deletes the downloaded zip, the extracted files, the temporary
 * server folder and the imported recovery kit folder. Each item is checked first, so missing items
 * are skipped. Unlike DeleteDeployedContent, it leaves the installation folder alone.
 */
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeleteTemporaryData : InstallStep
{
	public DeleteTemporaryData(InstallConfiguration configuration, bool neverFails = false, InstallStep? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		LogInfo("Deleting temporary data...");

		// This is the same path DeployContent downloads to when no source zip is given.
		string tempInstallationZipFilePath = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");

		if (FileUtils.Exists(tempInstallationZipFilePath))
		{
			File.Delete(tempInstallationZipFilePath);
		}

		if (Directory.Exists(Configuration.TempFolder.TempInstallationDirectory))
		{
			FileUtils.DeleteDirectory(Configuration.TempFolder.TempInstallationDirectory);
		}

		if (Directory.Exists(Configuration.TempFolder.TempServerDirectory))
		{
			FileUtils.DeleteDirectory(Configuration.TempFolder.TempServerDirectory);
		}

		if (Directory.Exists(Configuration.TempFolder.TempImportedRecoveryKitDirectory))
		{
			FileUtils.DeleteDirectory(Configuration.TempFolder.TempImportedRecoveryKitDirectory);
		}

		LogDone();

		return true;
	}
}
