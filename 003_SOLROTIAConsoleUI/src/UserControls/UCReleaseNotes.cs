using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Shows the release notes page as plain text (no embedded browser here), with a link that opens
    /// the page in the default browser.
    /// </summary>
    public partial class UCReleaseNotes : UserControl
    {
        private static readonly TimeSpan LoadTimeout = TimeSpan.FromSeconds(20);

        private string url;
        private int loadCount;

        public UCReleaseNotes()
        {
            InitializeComponent();
            lblOpenReleaseNotes.Text = UIResources.lblShowReleaseNotes;
        }

        /// <summary>
        /// Loads the page at the given address; null or empty clears the notes.
        /// </summary>
        public async void InitializeBrowser(string releaseNotesUrl)
        {
            url = releaseNotesUrl;
            // A later call replaces the page, so an earlier load that ends after it is dropped.
            int load = ++loadCount;
            memoEditReleaseNotes.Text = string.Empty;
            lblOpenReleaseNotes.Visible = !string.IsNullOrWhiteSpace(releaseNotesUrl);
            if (string.IsNullOrWhiteSpace(releaseNotesUrl))
            {
                return;
            }

            string text;
            try
            {
                text = ToPlainText(await DownloadAsync(releaseNotesUrl));
            }
            catch (Exception ex)
            {
                LogManager.GetLogger().LogError(ex);
                text = MsgResources.UnableToOpenTheUrl + Environment.NewLine + releaseNotesUrl;
            }

            if (load == loadCount && !IsDisposed)
            {
                memoEditReleaseNotes.Text = text;
            }
        }

        private static async Task<string> DownloadAsync(string address)
        {
            using var client = new HttpClient(ProxyManager.GetHttpClientHandler()) { Timeout = LoadTimeout };
            return await client.GetStringAsync(address);
        }

        /// <summary>
        /// The page's text: scripts and styles dropped, line and paragraph ends kept as new lines,
        /// other tags removed and entities decoded.
        /// </summary>
        private static string ToPlainText(string html)
        {
            var text = Regex.Replace(html ?? string.Empty, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|li|h[1-6]|tr)>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<li[^>]*>", "- ", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]+>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t]+", " ");
            text = Regex.Replace(text, @"(\s*\n){3,}", Environment.NewLine + Environment.NewLine);
            return text.Trim();
        }

        private void LblOpenReleaseNotes_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            try
            {
                BrowserHelper.Open(url, new MessageLogger(ParentForm));
            }
            catch (Exception ex)
            {
                MessageHelper.Error(ParentForm, ex.Message, false);
            }
        }
    }
}
