/*
 * Finds the newest published BRAROVAN product version for a release type and pairs it with its
 * change-history page, the beta page for Beta and the regular page otherwise. The lookup is async,
 * run on the thread pool and waited on, so callers get a plain result, or null when nothing is
 * published.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action;

public static class SOLROTIAVersionRepository
{
    private const string BetaChangeHistoryUrl = "https://updates.example/data/RdmsChangeHistoryBetaUpdate.htm?utm_source=brarovan-console&utm_medium=native&utm_campaign=whats-new";
    private const string ChangeHistoryUrl = "https://updates.example/data/RdmsChangeHistoryUpdate.htm?utm_source=brarovan-console&utm_medium=native&utm_campaign=whats-new";
    private const string Tag = "BRAROVAN";

    public static SOLROTIAProductVersion GetLatestVersion(ReleaseType releaseType = ReleaseType.Current)
    {
        try
        {
            return Task.Run(async () =>
            {
                var versions = await new VersionRepositoryHelper().GetProductVersions(Tag, new[] { releaseType });
                var version = versions?.FirstOrDefault();
                return version == null ? null : new SOLROTIAProductVersion(version, releaseType == ReleaseType.Beta ? BetaChangeHistoryUrl : ChangeHistoryUrl);
            }).Result;
        }
        catch (AggregateException ex) when (ex.InnerExceptions.Count == 1)
        {
            // Unwraps a lone inner exception so callers see the underlying error; several inner
            // exceptions stay wrapped.
            throw ex.InnerExceptions[0];
        }
    }
}
