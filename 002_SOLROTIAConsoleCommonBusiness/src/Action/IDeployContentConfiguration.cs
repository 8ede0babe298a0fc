namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Configuration of the steps that download or unpack a package and copy it into place.
/// </summary>
public interface IDeployContentConfiguration : IActionConfiguration
{
    string InstallationPath { get; }

    SOLROTIAProductVersion LatestVersion { get; }

    string SourceZipPath { get; }

    TempFolderConfiguration TempFolder { get; }
}
