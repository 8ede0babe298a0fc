/*
 * Downloads files and reads a line-based product list from a fixed update URL, turning its entries
 * into ProductVersion records. GetProductVersions fetches all lines and keeps those prefixed by
 * the product tag plus a release-type tag. It then groups them by the text before the first dot
 * and looks up each group's Version, Url and Exe keys. Every request creates its own HttpClient
 * with the proxy handler from ProxyManager.
 */
using SOLROTIA.Console.Common.Business.Manager;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper;

internal class VersionRepositoryHelper
{
    private const string InstallerUrlTag = ".Exe";
    private const string UpdateRepositoryUri = "https://updates.vendor.example/products.htm";
    private const string UrlTag = ".Url";
    private const string VersionTag = ".Version";

    /// <summary>
    /// Current maps to an empty tag, so a Current product line is the product tag followed directly
    /// by a dot; any other release type throws.
    /// </summary>
    public static string GetReleaseTypeTag(ReleaseType releaseType)
    {
        return releaseType switch
        {
            ReleaseType.Current => string.Empty,
            ReleaseType.Beta => "Beta",
            ReleaseType.LTS => "Lts",
            _ => throw new ArgumentOutOfRangeException(nameof(releaseType), releaseType, null)
        };
    }

    public async Task<byte[]> DownloadDataAsync(string downloadUrl)
    {
        using (var httpClient = new HttpClient(ProxyManager.GetHttpClientHandler()))
        {
            // A non-success status raises an exception, and the whole body is held in memory.
            return await httpClient.GetByteArrayAsync(downloadUrl);
        }
    }

    public async Task DownloadFileAsync(string downloadUrl, string destinationPath)
    {
        using (var httpClient = new HttpClient(ProxyManager.GetHttpClientHandler()))
        {
            // Buffers the full body in memory before writing, replacing any existing file.
            byte[] content = await httpClient.GetByteArrayAsync(downloadUrl);
            await File.WriteAllBytesAsync(destinationPath, content);
        }
    }

    public async Task DownloadFileAsync(string downloadUrl, string destinationPath, IProgress<double> progress = default, CancellationToken cancellationToken = default)
    {
        using var httpClient = new HttpClient(ProxyManager.GetHttpClientHandler());

        using var response = await httpClient.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

        response.EnsureSuccessStatusCode();

        // -1 marks an unknown length, which switches progress reporting off.
        var totalBytes = response.Content.Headers.ContentLength ?? -1L;

        var canReportProgress = totalBytes != -1L && progress != null;

        using var contentStream = await response.Content.ReadAsStreamAsync(cancellationToken);
        const int bufferSize = 8192;
        var buffer = new byte[bufferSize];
        using var destinationFileStream = new FileStream(destinationPath, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize, true);

        var totalRead = 0L;
        // Copies in 8 KB chunks and reports a percentage, e.g. 8192 of 16384 bytes reports 50.
        while (await contentStream.ReadAsync(buffer.AsMemory(0, buffer.Length), cancellationToken) is var bytesRead && bytesRead > 0)
        {
            await destinationFileStream.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken);

            totalRead += bytesRead;

            if (canReportProgress)
            {
                progress.Report((double)totalRead / totalBytes * 100);
            }
        }

        if (cancellationToken.IsCancellationRequested && File.Exists(destinationPath))
        {
            File.Delete(destinationPath);
        }
    }

    public async Task<ProductVersion[]> GetProductVersions(string productTag, ReleaseType[] releaseTypesFilter = null)
    {
        var allRows = await GetLinesAsync();
        if (ArrayUtils.IsNullOrEmpty(releaseTypesFilter))
        {
            // A null or empty filter means every ReleaseType value, each mapped through
            // GetReleaseTypeTag.
            releaseTypesFilter = (ReleaseType[])Enum.GetValues(typeof(ReleaseType));
        }

        var tagFilters = releaseTypesFilter.Select(GetReleaseTypeTag).ToArray();
        // For product tag App, Current keeps App.* lines and Beta keeps AppBeta.* lines; AppBeta
        // lines do not start with App., so Current excludes them. A null line list becomes empty,
        // and no matching line returns null.
        allRows = allRows?.Where(l => tagFilters.Any(f => l.StartsWith(productTag + f + "."))).ToArray() ?? Array.Empty<string>();
        return allRows.Length == 0 ? null : ParseProducts(allRows);
    }

    private static string GetInstallerUrl(string[] lines, string tag)
    {
        return GetLineValue(lines, tag + InstallerUrlTag);
    }

    private static async Task<string[]> GetLinesAsync()
    {
        using var client = new HttpClient(ProxyManager.GetHttpClientHandler());
        using HttpResponseMessage response = await client.GetAsync(UpdateRepositoryUri);
        response.EnsureSuccessStatusCode();
        using var stream = await response.Content.ReadAsStreamAsync();
        using var reader = new StreamReader(stream);
        var content = await reader.ReadToEndAsync();
        // Only CRLF separates lines, and empty lines are dropped.
        return content.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
    }

    private static string GetLineValue(System.Collections.Generic.IEnumerable<string> lines, string tag)
    {
        // Prefix match ignoring case; the value starts one character after the key, so key
        // AppBeta.Version on line AppBeta.Version=1.2 yields 1.2. Null when no line matches.
        return lines.FirstOrDefault(l => l.StartsWith(tag, StringComparison.OrdinalIgnoreCase))?.Substring(tag.Length + 1);
    }

    private static string GetUrl(string[] lines, string tag)
    {
        return GetLineValue(lines, tag + UrlTag);
    }

    private static Version GetVersion(System.Collections.Generic.IEnumerable<string> lines, string tag)
    {
        var versionString = GetLineValue(lines, tag + VersionTag);
        if (!string.IsNullOrWhiteSpace(versionString))
        {
            // A value that is not empty but is malformed throws here.
            return new Version(versionString);
        }

        return null;
    }

    private static ProductVersion[] ParseProducts(string[] lines)
    {
        // Each distinct tag before the first dot yields one ProductVersion; a field is null when
        // its key is absent.
        return lines.Where(line => line.Contains(".")).Select(GetTag).Distinct().Select(tag =>
            new ProductVersion { Version = GetVersion(lines, tag), InstallerUrl = GetInstallerUrl(lines, tag), Url = GetUrl(lines, tag), ProductReleaseTag = tag }).ToArray();

        static string GetTag(string line)
        {
            return line.Substring(0, line.IndexOf('.'));
        }
    }
}
