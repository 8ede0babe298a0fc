/*
 * Checks for, downloads and starts console updates. GetLatestVersionsInformation fetches the
 * versions published under the console's product tag and keeps at most one entry per release type.
 * A caller can compare an entry with the running assembly through IsGreaterThanCurrentVersion,
 * fetch its installer into the update folder with Download, and start it with Install.
 * CleanUpDownloadFolder removes that whole folder, downloaded installers included.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Update
{
    public class ConsoleUpdater
    {
        private const string ProductTag = "BRAROVANConsole";

        private static string ChangeHistoryUpdateBetaUrl => "https://contoso.example/data/SOLROTIAConsoleChangeHistoryBetaUpdate.htm?utm_source=brarovan-console&utm_medium=native&utm_campaign=whats-new";

        private static string ChangeHistoryUpdateUrl => "https://contoso.example/data/SOLROTIAConsoleChangeHistoryUpdate.htm?utm_source=brarovan-console&utm_medium=native&utm_campaign=whats-new";

        public static void CleanUpDownloadFolder()
        {
            FileUtils.DeleteDirectory(FileLocationHelper.UpdateDownloadFolder);
        }

        /// <summary>
        /// Builds the same tag form that ConvertProductVersion matches against: the product tag
        /// followed by the release-type suffix.
        /// </summary>
        public static string GetVersionTag(ReleaseType releaseType)
        {
            return ProductTag + VersionRepositoryHelper.GetReleaseTypeTag(releaseType);
        }

        public static bool IsGreaterThanCurrentVersion(ProductVersion targetVersion)
        {
            return targetVersion is not null && targetVersion.Version > AssemblyHelper.AssemblyVersion;
        }

        public async Task<string> Download(ProductVersion productVersion, IProgress<double> progress = null, CancellationToken cancellationToken = default)
        {
            string destinationPath = BuildDownloadDestinationPath(productVersion.Version);

            // A file already downloaded for this version is reused; the download is written to a
            // temporary file first, so only a finished download takes the final name.
            if (File.Exists(destinationPath))
            {
                return destinationPath;
            }

            // This check runs before anything is written, so a link to another host throws and
            // leaves no partial file behind.
            if (!CdnHelper.IsCDNUrl(productVersion.InstallerUrl))
            {
                throw new SolrotiaException("Download URI host not from 'cdn.contoso.example'");
            }

            var versionHelper = new VersionRepositoryHelper();
            string partialPath = destinationPath + ".part";
            // File.Delete does nothing when the file is missing. Here it clears a partial file
            // left by an earlier interrupted download.
            File.Delete(partialPath);
            await versionHelper.DownloadFileAsync(productVersion.InstallerUrl, partialPath, progress, cancellationToken);
            // If cancellation arrives after the download call returns, the partial file stays and
            // the final name is never taken.
            cancellationToken.ThrowIfCancellationRequested();
            File.Move(partialPath, destinationPath);
           
            return destinationPath;
        }

        private static string BuildDownloadDestinationPath(Version version)
        {
            var destinationPath = FileLocationHelper.UpdateDownloadFolder;
            FileUtils.EnsureDirectoryExists(destinationPath);
            return FileUtils.Combine(destinationPath, $"UpdateInstaller{version}.exe");
        }

        public async Task<ConsoleProductVersion[]> GetLatestVersionsInformation()
        {
            var helper = new VersionRepositoryHelper();
            var versions = await helper.GetProductVersions(ProductTag);

            return ConvertProductVersion(versions);
        }

        public void Install(string setupPath)
        {
            // Starts the installer and returns at once without waiting for it to finish.
            Process.Start(setupPath);
        }

        private static ConsoleProductVersion[] ConvertProductVersion(ProductVersion[] versions)
        {
            var result = new System.Collections.Generic.List<ConsoleProductVersion>();
            // First throws InvalidOperationException when no Current version is published, so the
            // whole lookup fails in that case.
            var releaseVersion = versions.First(v =>
                v.ProductReleaseTag.Equals(ProductTag + VersionRepositoryHelper.GetReleaseTypeTag(ReleaseType.Current), StringComparison.OrdinalIgnoreCase));

            // Distinct removes repeats that GetValues would list for enum members sharing a
            // numeric value.
            foreach (var releaseType in Enum.GetValues(typeof(ReleaseType)).Cast<ReleaseType>().Distinct())
            {
                var consoleVersion = versions.FirstOrDefault(v =>
                    v.ProductReleaseTag.Equals(ProductTag + VersionRepositoryHelper.GetReleaseTypeTag(releaseType), StringComparison.OrdinalIgnoreCase));

                if (consoleVersion == null)
                {
                    continue;
                }

                // A non-Current entry whose version equals the Current one is dropped. For
                // example, Beta 3.2 next to Current 3.2 yields only Current, while Beta 3.3 is
                // kept. Release types with no published version were already skipped above.
                if (releaseType != ReleaseType.Current)
                {
                    if (consoleVersion.Version == releaseVersion.Version)
                    {
                        continue;
                    }
                }

                result.Add(new ConsoleProductVersion(consoleVersion, releaseType, GetChangeHistoryUrl(releaseType)));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Only Beta has its own page; every other release type, Current included, uses the regular
        /// change-history page.
        /// </summary>
        private static string GetChangeHistoryUrl(ReleaseType releaseType =  ReleaseType.Current)
        {
            return releaseType switch
            {
                ReleaseType.Beta => ChangeHistoryUpdateBetaUrl,
                _ => ChangeHistoryUpdateUrl,
            };
        }
    }
}
