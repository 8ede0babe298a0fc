/*
 * Looks up the newest published Gateway version for a release type and wraps it with the matching
 * change-history page, Beta getting the beta page and every other type the regular one. The async
 * lookup runs on the thread pool and is waited on synchronously; it returns null when nothing is
 * published.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action;

public static class GatewayVersionRepository
{
    private const string BetaChangeHistoryUrl = "https://updates.example/data/BRAROVANGatewayChangeHistoryBetaUpdate.htm";
    private const string ChangeHistoryUrl = "https://updates.example/data/BRAROVANGatewayChangeHistoryUpdate.htm";
    private const string Tag = "Gateway";

    public static GatewayProductVersion GetLatestVersion(ReleaseType releaseType = ReleaseType.Current)
    {
        try
        {
            return Task.Run(async () =>
            {
                var versions = await new VersionRepositoryHelper().GetProductVersions(Tag, new[] { releaseType });
                var version = versions?.FirstOrDefault();
                return version == null ? null : new GatewayProductVersion(version, releaseType == ReleaseType.Beta ? BetaChangeHistoryUrl : ChangeHistoryUrl);
            }).Result;
        }
        catch (AggregateException ex) when (ex.InnerExceptions.Count == 1)
        {
            // A single inner exception is rethrown unwrapped; several stay inside the
            // AggregateException.
            throw ex.InnerExceptions[0];
        }
    }
}
