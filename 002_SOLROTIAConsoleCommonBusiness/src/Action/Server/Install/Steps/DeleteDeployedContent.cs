using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

/// <summary>
/// Rollback for DeployContent: it removes the downloaded zip, the temporary folders and an
/// installation folder that was empty before. Every item is checked first, so a partial deployment is handled.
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

		// The installation folder is deleted only when it held nothing before the install, so files
		// that were already there are kept.
		if (Configuration.InstallationFolderWasEmpty && Directory.Exists(Configuration.InstallationPath))
		{
			FileUtils.DeleteDirectory(Configuration.InstallationPath);
		}

		LogDone();

		return true;
	}
}
