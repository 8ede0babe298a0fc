/*
 * Checks that the target installation folder can be used. It must not be claimed by another IIS
 * application, must not overlap the running console's folder, and must be empty or accepted by the
 * user. The IIS check runs only for IIS installations, and the && chain shows each prompt only
 * after the earlier checks pass.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
	internal class InstallationPath : BaseValidation
	{
		private IISHelper IISHelper { get; }

		public InstallationPath(InstallConfiguration configuration) : base(configuration)
		{
			// Only IIS installations get a helper, and Validate calls the IIS check only in that
			// case.
			if (!configuration.IsKestrelInstallation) { IISHelper = new IISHelper(); }
		}

		public override bool Validate()
		{
			var appName = Arguments.WebApplicationName;
			var siteName = Arguments.WebsiteName ?? "Default Web Site";
			var fullPath = Arguments.GetSolrotiaFullPath();
			if (!Configuration.IsKestrelInstallation && !ValidatePathIsNotUsedByAnotherWebsite(siteName, appName, fullPath)) { return false; }
			return ValidatePathDoesntIncludeConsole(fullPath) && ValidatePathIsEmpty(fullPath);
		}

		private bool ValidatePathDoesntIncludeConsole(string fullPath)
		{
			if (FileHelper.AreDirectoriesOverlapping(AssemblyHelper.ParentFolder, fullPath)) {
				LogError(string.Format(MsgResources.YouCannotInstallTheServerOverTheServerConsoleX, AssemblyHelper.ParentFolder));
				return false;
			}
			return true;
		}

		private bool ValidatePathIsEmpty(string fullPath)
		{
			// Passes without asking when the folder is missing or has no entries.
			return !Directory.Exists(fullPath) || !Directory.EnumerateFileSystemEntries(fullPath).Any() ||
				Configuration.Confirm($"\"{fullPath}\" is not empty. Do you still want to copy installation files to this path ?");
		}

		private bool ValidatePathIsNotUsedByAnotherWebsite(string siteName, string appName, string fullPath)
		{
			var usage = IISHelper.GetPhysicalPathUsage(fullPath);
			// Passes silently when the path is unused, or when one usage matches this site and
			// application with "/" as its third element. Otherwise the user decides.
			return usage.Length == 0 || usage.Any(u => u.Item1 == siteName && u.Item2 == appName && u.Item3 == "/") ||
				Configuration.Confirm($"\"{fullPath}\" is used by another web appliction. Do you still want to copy the installation file to this path ?");
		}
	}
}
