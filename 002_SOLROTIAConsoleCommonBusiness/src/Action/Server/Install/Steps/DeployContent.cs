/*
 * Puts the application files in place. It records whether the installation folder was empty and
 * ensures the folder exists. It then takes the supplied zip, or downloads one from the CDN and
 * checks its signature. Next it extracts the zip to a temporary folder, verifies that the main DLL
 * is there, and copies the files to the installation path. Download, extraction and content errors
 * throw, while a failed copy returns false.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Daldevel.Server.EncryptionConfiguration;
using Daldevel.Utils;
using Newtonsoft.Json;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class DeployContent : TaskChainStep<IDeployContentConfiguration>
{
	public DeployContent(IDeployContentConfiguration configuration, bool neverFails = false, TaskChainStep< IDeployContentConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
	{
	}

	protected override bool Run()
	{
		EnsureDirectoryExists();

		string installationZipPath = GetInstallationFiles();

		UnzipInstallFiles(installationZipPath);

		return CopyingFiles();
	}

	private bool CopyingFiles()
	{
		LogInfo($"Installing content to '{Configuration.InstallationPath}'...");
		if (!FileUtils.CopyFiles(Configuration.TempFolder.TempInstallationDirectory, Configuration.InstallationPath))
		{
			LogError("Error while installing website files.");
			return false;
		}
		LogDone();

		return true;
	}

	private void EnsureDirectoryExists()
	{
		// This is computed before the folder is created, so a missing folder counts as empty.
		// DeleteDeployedContent reads the flag to decide whether rollback may delete the folder.
		Configuration.InstallationFolderWasEmpty = !Directory.Exists(Configuration.InstallationPath) || !Directory.EnumerateFileSystemEntries(Configuration.InstallationPath).Any();
		if (!Directory.Exists(Configuration.InstallationPath))
		{
			Directory.CreateDirectory(Configuration.InstallationPath);
		}
	}

	private string GetInstallationFiles()
	{
		string installZipPath = Configuration.SourceZipPath;
		// A supplied zip is used as is, without the CDN host check or the signature check.
		if (!string.IsNullOrEmpty(installZipPath))
		{
			return installZipPath;
		}

		LogInfo("Downloading content from the Internet...");

		installZipPath = Path.Combine(Configuration.TempFolder.TempRootServerDirectory, "BRAROVANLatest.zip");
		try
		{
			// The URL host is checked before anything is downloaded.
			if (!CdnHelper.IsCDNUrl(Configuration.LatestVersion.Url))
				throw new SolrotiaException("Download URI host not from 'cdn.vendor.example'");

			Configuration.LatestVersion.DownloadZipFile(installZipPath);
		}
		catch (Exception)
		{
			LogError(MsgResources.UnableToDownloadTheFile);

			// The failure is logged and then rethrown unchanged, so the step still fails.
			throw;
		}

		if (!FileUtils.Exists(installZipPath))
		{
			throw new SolrotiaException($"The zip file has not been downloaded. Location:'{installZipPath}'");
		}

		// A downloaded zip whose digital signature does not verify is rejected before it is
		// extracted.
		if (!new InstallationHelper().CheckZipCertificate(installZipPath))
		{
			throw new SolrotiaException(MsgResources.TheDigitalSignatureCouldNotBeVerified);
		}

		LogDone();
		return installZipPath;
	}

	private void UnzipInstallFiles(string installationZipPath)
	{
		Logger.LogInfo("Unzipping content...");

		// Clearing the folder first stops leftover files from an earlier run from being copied
		// with the new content.
		FileUtils.DeleteDirectory(Configuration.TempFolder.TempInstallationDirectory);

		if (!ZipHelper.UnzipFile(installationZipPath, Configuration.TempFolder.TempInstallationDirectory, false, false))
		{
			throw new SolrotiaException("Error unzipping file.");
		}

		// This rejects a zip that extracts cleanly but does not contain the website DLL.
		if (!FileLocationHelper.ConstainsBRAROVANDll(Configuration.TempFolder.TempInstallationDirectory))
		{
			throw new SolrotiaException(MsgResources.InstallationZipFileIsEmptyOrDoesntContainsSOLROTIAWebsite);
		}
		Logger.LogInfo("Done");
	}
}
