/*
 * Extends a product version with its release-notes link and with downloads of the package and its
 * pre-install data, blocking until each download finishes.
 */
using System.IO;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action;

public class SOLROTIAProductVersion : ProductVersion
{
    private readonly string changeHistoryUrl;

    public SOLROTIAProductVersion(ProductVersion baseVersion, string changeHistoryUrl) : base(baseVersion)
    {
        this.changeHistoryUrl = changeHistoryUrl;
    }

    public string ReleaseNotesUrl => changeHistoryUrl;

    /// <summary>
    /// Swaps the package URL's extension for json, so a URL ending in setup.zip gives setup.json; a
    /// blank Url gives null.
    /// </summary>
    private string PreInstallInfoUrl => !string.IsNullOrWhiteSpace(this.Url)
        ? Path.ChangeExtension(this.Url, "json")
        : null;

    public void DownloadPreInstallInformation(string destinationPath)
    {
        var url = this.PreInstallInfoUrl;
        if (string.IsNullOrWhiteSpace(url))
        {
            // Without a package URL there is nothing to fetch and no file is written.
            return;
        }

        Task.Run(() => new VersionRepositoryHelper().DownloadFileAsync(url, destinationPath))
            .GetAwaiter()
            .GetResult();
    }

    public void DownloadZipFile(string destinationPath)
    {
        Task.Run(() => new VersionRepositoryHelper().DownloadFileAsync(this.Url, destinationPath))
            .GetAwaiter()
            .GetResult();
    }
}
