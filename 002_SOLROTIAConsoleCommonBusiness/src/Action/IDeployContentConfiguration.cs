namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Configuration of the steps that download or unpack a package and copy it into place.
/// </summary>
public interface IDeployContentConfiguration : IActionConfiguration
{
    string InstallationPath { get; }

    /// <summary>
    /// Whether the installation folder was missing or empty before the content was copied, so the
    /// rollback may delete it whole.
    /// </summary>
    bool InstallationFolderWasEmpty { get; set; }

    SOLROTIAProductVersion LatestVersion { get; }

    string SourceZipPath { get; }

    TempFolderConfiguration TempFolder { get; }
}
