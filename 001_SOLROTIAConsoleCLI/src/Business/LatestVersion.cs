/*
 * Queries a fixed update page for the newest published version and downloads a fixed setup
 * archive. GetVersionNumber scans the page line by line. Download failures are reported through
 * the LogError callback rather than thrown.
 */
using System;
using System.IO;
using System.Net;

namespace SOLROTIA.Console.CLI.Business
{
    public class LatestVersion
    {
        #region Constants

        private const string SetupDownloadUrl = "https://downloads.example/download/server/ServerSetup.zip";
        private const string UpdateRepositoryUri = "https://updates.example/products.htm";

        #endregion

        public Action<string> LogError { get; set; }

        /// <summary>
        /// Any download error returns false and passes the full exception text to LogError.
        /// </summary>
        public bool DownloadZipFile(string destinationPath)
        {
            try
            {
                var wc = new WebClient();
                wc.DownloadFile(SetupDownloadUrl, destinationPath);
            }
            catch (Exception ex)
            {
                OnLogError(ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// The key is matched case-insensitively, and one separator character after it is skipped,
        /// so a line "RDMS.Version=2021.1.5" yields 2021.1.5. Returns null when no line matches.
        /// Request and parse exceptions propagate to the caller.
        /// </summary>
        public Version GetVersionNumber()
        {
            string[] lines = GetLines();

            foreach (string line in lines)
            {
                if (line.ToUpperInvariant().StartsWith("RDMS.Version".ToUpperInvariant()))
                {
                    return new Version(line.Substring("RDMS.Version".Length + 1));
                }
            }

            return null;
        }

        private static string[] GetLines()
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateRepositoryUri));
            request.KeepAlive = false;

            using (var response = (HttpWebResponse) request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                if (stream != null)
                {
                    using (var reader = new StreamReader(stream))
                    {
                        // Lines are split only on CRLF, and blank lines are dropped.
                        return reader.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }
            }

            return null;
        }

        private void OnLogError(string message)
        {
            var handler = LogError;
            if (handler != null)
            {
                handler(message);
            }
        }
    }
}
