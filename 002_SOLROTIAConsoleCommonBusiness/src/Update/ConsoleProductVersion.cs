/*
 * Extends a product version with the release type it was published under and the change-history
 * page to show for it; ReleaseNotesUrl returns the link passed to the constructor.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Update
{
    public class ConsoleProductVersion : ProductVersion
    {
        private readonly string changeHistoryUrl;

        public ConsoleProductVersion(ProductVersion baseProductVersion, ReleaseType releaseType, string changeHistoryUrl) : base(baseProductVersion)
        {
            this.ReleaseType = releaseType;
            this.changeHistoryUrl = changeHistoryUrl;
        }

        public string ReleaseNotesUrl => changeHistoryUrl;

        public ReleaseType ReleaseType { get; }
    }
}
