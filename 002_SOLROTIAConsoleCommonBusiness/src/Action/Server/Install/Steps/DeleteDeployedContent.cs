using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

/// <summary>
/// Rollback for DeployContent: it removes the downloaded zip, the temporary folders and the
/// installation folder. Every item is checked first, so a partial deployment is handled.
/// </summary>
internal class DeleteDeployedContent : TaskChainStep<IDeployContentConfiguration>
{
	public DeleteDeployedContent(IDeployContentConfiguration configuration, bool neverFails = false, TaskChainStep<IDeployContentConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		LogInfo("Rollback installation files...");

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

		// The whole installation folder is deleted, including anything that was in it before the
		// install.
		if (Directory.Exists(Configuration.InstallationPath))
		{
			FileUtils.DeleteDirectory(Configuration.InstallationPath);
		}

		LogDone();

		return true;
	}
}
