/*
 * Extension methods answer status questions for an InstanceSummary by creating a new IISHelper on
 * each call, checking offline state from its installation path and start state from its
 * application pool.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Response;

namespace SOLROTIA.Console.UI.Extensions;

public static class InstanceSummaryExtensions {

    public static bool IsOffline(this InstanceSummary instanceSummary) {
        return new IISHelper().IsOffline(instanceSummary.InstallationPath);
    }

    public static bool IsOnline(this InstanceSummary instanceSummary) {
        // Defined as the negation of IsOffline, so the two never disagree.
        return !IsOffline(instanceSummary);
    }

    public static bool IsAppPoolStarted(this InstanceSummary instanceSummary) {
        return new IISHelper().IsAppPoolStarted(instanceSummary.ApplicationPool);
    }

}
