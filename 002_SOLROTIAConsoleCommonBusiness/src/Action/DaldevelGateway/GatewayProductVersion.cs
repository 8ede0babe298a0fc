using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Gateway product version.
/// </summary>
public class GatewayProductVersion : ProductVersion
{
    private readonly string changeHistoryUrl;

    /// <summary>
    /// Instantiates a <see cref="GatewayProductVersion"/> class.
    /// </summary>
    /// <param name="baseVersion">The base version information.</param>
    /// <param name="changeHistoryUrl">Url of the change history page.</param>
    public GatewayProductVersion(ProductVersion baseVersion, string changeHistoryUrl) : base(baseVersion)
    {
        this.changeHistoryUrl = changeHistoryUrl;
    }

    /// <summary>
    /// Url of the release notes page.
    /// </summary>
    public string ReleaseNotesUrl => changeHistoryUrl;

    /// <summary>
    /// Downloads the MSI file from the registered installer url.
    /// </summary>
    /// <param name="destinationPath">The destination path.</param>
    public void DownloadMsiFile(string destinationPath)
    {
        // This blocks on the async download on a thread-pool thread, so the caller waits until the
        // file is fully written. Task.Run keeps the wait off any synchronization context the
        // caller may have.
        Task.Run(() => new VersionRepositoryHelper().DownloadFileAsync(InstallerUrl, destinationPath)).GetAwaiter().GetResult();
    }
}
