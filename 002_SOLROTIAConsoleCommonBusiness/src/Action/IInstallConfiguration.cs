/*
 * Settings an install action reads: target path, source zip, temp folder and latest product
 * version.
 */
namespace SOLROTIA.Console.Common.Business.Action
{
	internal interface IInstallConfiguration: IActionConfiguration
	{
		string InstallationPath { get; }

		string SourceZipPath { get; }

		TempFolderConfiguration TempFolder { get; }

		SOLROTIAProductVersion LatestVersion { get; }
	}
}
