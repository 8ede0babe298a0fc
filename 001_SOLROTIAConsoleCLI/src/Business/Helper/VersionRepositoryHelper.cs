/*
 * Reads product versions from a remote text listing and downloads setup archives from a fixed
 * download base. GetVersionNumber fetches the listing again through GetLines on every call, with
 * no caching. DownloadZipFile resolves a relative suffix against the base address.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace SOLROTIA.Console.CLI.Business.Helper
{
    /// <summary>
    /// Provides utility methods for checking for updates.
    /// </summary>
    internal class VersionRepositoryHelper
    {
        private const string UpdateRepositoryUri = @"https://updates.example/products.htm";
        private readonly Uri setupDownloadBaseUrl = new Uri(@"https://downloads.example/download/");

        public VersionRepositoryHelper()
        {
        }


        public void DownloadZipFile(string setupDownloadUrlSuffix, string destinationPath)
        {
            // Because the base ends with a slash, a suffix such as setup/x.zip is appended after
            // its last segment rather than replacing it.
            var fullDownloadUri = new Uri(setupDownloadBaseUrl, setupDownloadUrlSuffix);

            using (var client = new WebClient())
            {
                client.DownloadFile(fullDownloadUri, destinationPath);
            }
        }


        public Version GetVersionNumber(string productTag)
        {
            var key = productTag + ".Version";

            var line = GetLines().FirstOrDefault(l => l.StartsWith(key, StringComparison.OrdinalIgnoreCase));

            if (line is null)
            {
                return null;
            }

            // Skips the key plus one separator character, so for key App.Version the line
            // App.Version=1.2.3 yields 1.2.3. The Version constructor throws on a malformed value.
            var versionString = line.Substring(key.Length + 1);

            return new Version(versionString);
        }


        private string[] GetLines()
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateRepositoryUri));
            request.KeepAlive = false;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    if (stream is null)
                    {
                        return new string[0];
                    }

                    using (var reader = new StreamReader(stream))
                    {
                        // Only CRLF pairs split lines, and blank lines are dropped.
                        return reader.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    }
                }
            }
        }

    }
}
