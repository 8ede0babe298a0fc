// Stand-in for the maker's library (Daldevel.RemoteDesktopManager): what the update check uses of it, the choices
// offered for a new version and the tracking of links to the maker's site (campaign query parameters).
namespace Daldevel.RemoteDesktopManager
{
    /// <summary>What to do with an available update.</summary>
    public enum UpdateAction
    {
        Install,
        Later,
        Manual,
        Skip,
        DoNotUpdate,
        Ignore,
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TrackingManager
    {
        public const string CampaignCheckUpdate = "check-update";

        /// <summary>
        /// The link with the source, medium and campaign parameters appended; null or empty stays as
        /// it is.
        /// </summary>
        public static string CreateUrl(string url, string campaign)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            var separator = url.Contains("?") ? "&" : "?";
            return $"{url}{separator}utm_source=brarovan-console&utm_medium=native&utm_campaign={System.Uri.EscapeDataString(campaign ?? string.Empty)}";
        }
    }
}
