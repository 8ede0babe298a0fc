/*
 * Sets up the main ribbon form's icons, the instance-type combo column, IIS prerequisite
 * installation and browser and file opening. InitializeImages gives each button a small and a
 * large image, either from named ribbon bitmaps or from SVGs drawn in the blue palette.
 * InstallPrerequesiteIfNeeded asks IISHelper for prerequisites and runs a PowerShell script only
 * when at least one is not installed, then marks the cached IIS information as not ready.
 * Navigation builds a URL from the current instance and opens it in the default browser, and
 * OpenFile reuses one lazily created opener held in a field.
 */
using System;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form;

public partial class FrmMain : FrmBaseRibbon
{
	/// <summary>
	/// Each button gets its Image from a Small call and its LargeImage from a Large call, looked up
	/// by resource name; several buttons share a name, such as Folder or Diagnostic.
	/// </summary>
	private void InitializeImages()
	{
		// Buttons
		butRefresh.ImageOptions.Image = ImageResources.GetRibbonSmall("Refresh");
		butRefresh.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Refresh");

		butNew.ImageOptions.Image = ImageResources.GetRibbonSmall(SvgNames.New);
		butNew.ImageOptions.LargeImage = ImageResources.GetRibbonLarge(SvgNames.New);

		butEdit.ImageOptions.Image = ImageResources.GetRibbonSmall("Edit");
		butEdit.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Edit");

		butUpdate.ImageOptions.Image = ImageResources.GetRibbonSmall("Update");
		butUpdate.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Update");

		butUninstall.ImageOptions.Image = ImageResources.GetRibbonSmall("Delete");
		butUninstall.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Delete");

		butExport.ImageOptions.Image = ImageResources.GetRibbonSmall("Export");
		butExport.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Export");

		butImport.ImageOptions.Image = ImageResources.GetRibbonSmall("Import");
		butImport.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Import");

		// The ribbon images set here for butRegenerate and butActivateEncryptionAtRest are
		// overwritten further down by SVG versions, so the later assignments are the ones in
		// effect.
		butRegenerate.ImageOptions.Image = ImageResources.GetRibbonSmall("EncryptionKey");
		butRegenerate.ImageOptions.LargeImage = ImageResources.GetRibbonSmall("EncryptionKey");

		butActivateEncryptionAtRest.ImageOptions.Image = ImageResources.GetRibbonSmall("Lock");
		butActivateEncryptionAtRest.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("Lock");

		// SVG buttons
		butRegenerate.ImageOptions.Image = ImageResources.GetSvgSmallImage("EncryptionKey", Daldevel.Images.ImagePaletteType.Blue);
		butRegenerate.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("EncryptionKey", Daldevel.Images.ImagePaletteType.Blue);

		butActivateEncryptionAtRest.ImageOptions.Image = ImageResources.GetSvgSmallImage("Lock", Daldevel.Images.ImagePaletteType.Blue);
		butActivateEncryptionAtRest.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Lock", Daldevel.Images.ImagePaletteType.Blue);

		// The scheduler and gateway buttons each use their own install, uninstall, update or edit
		// SVG, which keeps related actions visually distinct within their groups.
		butInstallSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("BRAROVANSchedulerInstall", Daldevel.Images.ImagePaletteType.Blue);
		butInstallSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("BRAROVANSchedulerInstall", Daldevel.Images.ImagePaletteType.Blue);
		butUninstallSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("BRAROVANSchedulerUninstall", Daldevel.Images.ImagePaletteType.Blue);
		butUninstallSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("BRAROVANSchedulerUninstall", Daldevel.Images.ImagePaletteType.Blue);

		mnuInstallGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayInstall", Daldevel.Images.ImagePaletteType.Blue);
		mnuInstallGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayInstall", Daldevel.Images.ImagePaletteType.Blue);
		butUninstallDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayUninstall", Daldevel.Images.ImagePaletteType.Blue);
		butUninstallDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayUninstall", Daldevel.Images.ImagePaletteType.Blue);
		butUpdateDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayUpdate", Daldevel.Images.ImagePaletteType.Blue);
		butUpdateDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayUpdate", Daldevel.Images.ImagePaletteType.Blue);
		butEditDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayEdit", Daldevel.Images.ImagePaletteType.Blue);
		butEditDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayEdit", Daldevel.Images.ImagePaletteType.Blue);

		mnuPassword.ImageOptions.Image = ImageResources.GetRibbonSmall("ViewPassword");
		mnuPassword.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("ViewPassword");
		butNavigateToWebSite.ImageOptions.Image = ImageResources.GetRibbonSmall("OpenWeb");
		butNavigateToWebSite.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("OpenWeb");
		// butExplore, butExploreGateway and butOpenInstallationBackupFolder all show the same
		// Folder SVG.
		butExplore.ImageOptions.Image = ImageResources.GetSvgSmallImage("Folder", Daldevel.Images.ImagePaletteType.Blue);
		butExplore.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Folder", Daldevel.Images.ImagePaletteType.Blue);
		butExploreGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("Folder", Daldevel.Images.ImagePaletteType.Blue);
		butExploreGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Folder", Daldevel.Images.ImagePaletteType.Blue);
		butLogs.ImageOptions.Image = ImageResources.GetRibbonSmall("LocalLog");
		butLogs.ImageOptions.LargeImage = ImageResources.GetRibbonLarge("LocalLog");
		butApplicationLogs.ImageOptions.Image = ImageResources.GetSvgSmallImage("ViewApplicationLog", Daldevel.Images.ImagePaletteType.Blue);
		butApplicationLogs.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("ViewApplicationLog", Daldevel.Images.ImagePaletteType.Blue);

		butUsers.ImageOptions.Image = ImageResources.GetSvgSmallImage("User", Daldevel.Images.ImagePaletteType.Blue);
		butUsers.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("User", Daldevel.Images.ImagePaletteType.Blue);
		butUserGroups.ImageOptions.Image = ImageResources.GetSvgSmallImage("Roles", Daldevel.Images.ImagePaletteType.Blue);
		butUserGroups.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Roles", Daldevel.Images.ImagePaletteType.Blue);
		butVaults.ImageOptions.Image = ImageResources.GetSvgSmallImage("Vault", Daldevel.Images.ImagePaletteType.Blue);
		butVaults.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Vault", Daldevel.Images.ImagePaletteType.Blue);
		butSystemSettings.ImageOptions.Image = ImageResources.GetSvgSmallImage("DataSourceSettings", Daldevel.Images.ImagePaletteType.Blue);
		butSystemSettings.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DataSourceSettings", Daldevel.Images.ImagePaletteType.Blue);
		butSystemPermissions.ImageOptions.Image = ImageResources.GetSvgSmallImage("DatasourcePermissions", Daldevel.Images.ImagePaletteType.Blue);
		butSystemPermissions.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DatasourcePermissions", Daldevel.Images.ImagePaletteType.Blue);
		butBackupManager.ImageOptions.Image = ImageResources.GetSvgSmallImage("Backup", Daldevel.Images.ImagePaletteType.Blue);
		butBackupManager.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Backup", Daldevel.Images.ImagePaletteType.Blue);

		// Setup SVG images for manage instance buttons
		butOpenInstallationBackupFolder.ImageOptions.Image = ImageResources.GetSvgSmallImage("Folder", Daldevel.Images.ImagePaletteType.Blue);
		butOpenInstallationBackupFolder.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Folder", Daldevel.Images.ImagePaletteType.Blue);

		butGenerateSupportPackage.ImageOptions.Image = ImageResources.GetSvgSmallImage("Diagnostic", Daldevel.Images.ImagePaletteType.Blue);
		butGenerateSupportPackage.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Diagnostic", Daldevel.Images.ImagePaletteType.Blue);

		butIISDiagnostic.ImageOptions.Image = ImageResources.GetSvgSmallImage("FeaturesChecked", Daldevel.Images.ImagePaletteType.Blue);
		butIISDiagnostic.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("FeaturesChecked", Daldevel.Images.ImagePaletteType.Blue);

		butRebuildIndexes.ImageOptions.Image = ImageResources.GetSvgSmallImage("DatabaseQuery", Daldevel.Images.ImagePaletteType.Blue);
		butRebuildIndexes.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DatabaseQuery", Daldevel.Images.ImagePaletteType.Blue);

		butCheckForUpdates.ImageOptions.Image = ImageResources.GetSvgSmallImage("CheckVersion", Daldevel.Images.ImagePaletteType.Blue);
		butCheckForUpdates.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("CheckVersion", Daldevel.Images.ImagePaletteType.Blue);

		butOptions.ImageOptions.Image = ImageResources.GetSvgSmallImage("Options", Daldevel.Images.ImagePaletteType.Blue);
		butOptions.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Options", Daldevel.Images.ImagePaletteType.Blue);

		butRemoveSecurityProvider.ImageOptions.Image = ImageResources.GetSvgSmallImage("SecurityProvider", Daldevel.Images.ImagePaletteType.Blue);
		butRemoveSecurityProvider.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("SecurityProvider", Daldevel.Images.ImagePaletteType.Blue);

		butOpenResponseFile.ImageOptions.Image = ImageResources.GetSvgSmallImage("Open", Daldevel.Images.ImagePaletteType.Blue);
		butOpenResponseFile.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Open", Daldevel.Images.ImagePaletteType.Blue);

		// The recovery kit button reuses the Diagnostic icon already used by the support package
		// button.
		butGenerateRecoveryKit.ImageOptions.Image = ImageResources.GetSvgSmallImage("Diagnostic", Daldevel.Images.ImagePaletteType.Blue);
		butGenerateRecoveryKit.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Diagnostic", Daldevel.Images.ImagePaletteType.Blue);

		butDownloadRecoveryKit.ImageOptions.Image = ImageResources.GetSvgSmallImage("Download", Daldevel.Images.ImagePaletteType.Blue);
		butDownloadRecoveryKit.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Download", Daldevel.Images.ImagePaletteType.Blue);
	}

	/// <summary>
	/// Builds a two-image collection and binds it to the instance type combo, so each InstanceType
	/// value in the grid is shown with its logo and caption.
	/// </summary>
	private void InitializeInstanceTypeColumnImages()
	{
		var imageCollection = new ImageCollection();
		// Insertion order sets the image indexes: KestrelLogo becomes index 0 and IISLogo index 1.
		// Swapping these two calls would swap the logos shown for the items below.
		imageCollection.AddImage(Properties.Resources.KestrelLogo);
		imageCollection.AddImage(Properties.Resources.IISLogo);

		// The collection is assigned before items are added, so the index passed with each item
		// refers to these images.
		gbInstanceTypeImageCombo.SmallImages = imageCollection;

		// Use add not AddRange because we need to force the image index to 0 and 1
		gbInstanceTypeImageCombo.Items.Add("Kestrel", InstanceType.Kestrel, 0);
		gbInstanceTypeImageCombo.Items.Add("IIS", InstanceType.IIS, 1);
	}

	/// <summary>
	/// Runs the prerequisite script only when something is missing. For example, if every
	/// prerequisite reports Installed as true, Any() is false, no script runs and the cache flag is
	/// left alone.
	/// </summary>
	private void InstallPrerequesiteIfNeeded()
	{
		// Where is lazy, so the prerequisite list is enumerated when Any() runs.
		var prerequisites = new IISHelper().GetPrerequisites().Where(p => p.Installed == false);
		if (prerequisites.Any())
		{
			InstallPrerequisites();
			// The flag is reset whatever the script's exit code was, because InstallPrerequisites
			// returns nothing and logs its own failures.
			EnvironnementHelper.IISCachedInfoReady = false;
		}
	}

	/// <summary>
	/// Try to install IIS requirements from our powershell script
	/// </summary>
	private void InstallPrerequisites()
	{
		// The script path is the executable's directory plus \Scripts\BRAROVAN-Prerequisites.ps1,
		// wrapped in quotes so a directory with spaces stays a single argument. Output is
		// redirected so the script's text ends up in the log instead of a console window.
		var startInfo = new System.Diagnostics.ProcessStartInfo
		{
			FileName = "powershell",
			Arguments = $"-ExecutionPolicy UnRestricted -NoProfile -file \"{Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Scripts\BRAROVAN-Prerequisites.ps1"}\"",
			Verb = "runas",
			UseShellExecute = false,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			CreateNoWindow = true
		};
		var logger = LogManager.GetLogger();
		// The using ensures the wait form is disposed when the method exits, including when an
		// exception is thrown.
		using var waitForm = WaitFormHelper.ShowWaitForm("Preparing installation...");
		logger.LogInfo("Installing Prerequisites...");

		try
		{
			// On a 64-bit OS the process runs inside a Wow64RedirectionDisabler scope; on 32-bit
			// the using gets null, which C# allows and simply skips disposing.
			using (Environment.Is64BitOperatingSystem ? new Daldevel.Utils.Wow64RedirectionDisabler() : null)
			using (var process = new System.Diagnostics.Process())
			{
				process.StartInfo = startInfo;

				// Stays -1 if Start returns false, which sends the flow to the failure message
				// below.
				var exitCode = -1;
				if (process.Start())
				{
					// Standard error is read asynchronously while standard output is read
					// synchronously, so output on either stream cannot fill its pipe and stall the
					// script while the other is being read.
					var errorTask = process.StandardError.ReadToEndAsync();
					logger.LogInfo(process.StandardOutput.ReadToEnd());

					// Blocks until the error stream reaches its end; this happens only after
					// standard output has been fully read.
					var error = errorTask.Result;
					if (!string.IsNullOrWhiteSpace(error))
					{
						logger.LogError(error);
					}

					// Both streams are already drained here, so WaitForExit returns once the
					// process ends and ExitCode can be read.
					process.WaitForExit();
					exitCode = process.ExitCode;
				}

				// The wait form is closed before the outcome is logged, and the using disposes it
				// again at the end of the method.
				waitForm.CloseWaitForm();

				if (exitCode == 0)
				{
					logger.LogInfo("Prerequisites installed successfully");
				}
				else
				{
					// Reached when the script returns a nonzero code or the process never started;
					// it is logged at info level.
					logger.LogInfo("There was an error installing the prerequisites see logs for more information");
				}
			}
		}
		catch (Exception e)
		{
			// Any exception, for example when powershell cannot be started, is logged and
			// swallowed, so the caller still resets the IIS cache flag.
			LogManager.GetLogger().LogError(e);
		}
	}

	/// <summary>
	/// Open default browser administration page
	/// </summary>
	private void NavigateToAdministrationPage(string page)
	{
		// For example, page "users" becomes "/administration/users", which
		// NavigateToCurrentInstance then resolves against the instance URL.
		NavigateToCurrentInstance($"/administration/{page}");
	}

	/// <summary>
	/// Open default browser instance page
	/// </summary>
	/// <param name="page">The web page to open</param>
	private void NavigateToCurrentInstance(string page = null)
	{
		// Without a selected instance there is no URL to open, so the call does nothing.
		if (currentInstance == null)
		{
			return;
		}

		// If no URL can be obtained for the instance, nothing is opened.
		if (!TryGetCurrentInstanceUrl(out var instanceUrl))
		{
			return;
		}

		// A null or whitespace page opens the instance root; otherwise UrlHelper joins the page to
		// the instance URL. MessageLogger receives this form so that problems opening the browser
		// can be reported against it.
		BrowserHelper.Open(
			string.IsNullOrWhiteSpace(page) ? instanceUrl : new UrlHelper(instanceUrl).GetUrl(page),
			new MessageLogger(this));
	}

	private void OpenFile(string filePath)
	{
		// The opener is created on the first call and reused by later calls.
		externalFileOpener ??= new ExternalFileOpener();
		externalFileOpener.OpenFile(this, filePath);
	}
}
