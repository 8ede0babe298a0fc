/*
 * Compares version strings against fixed thresholds to decide which install features and
 * migrations apply, and resolves the version to install from a package file name or from the
 * online repository. Every check parses with Version.TryParse and gives a fixed answer for an
 * unparseable string instead of throwing. A two-part threshold such as 2022.1 sorts below
 * 2022.1.0, because a missing component counts as lower.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Manager;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SOLROTIA.Console.Common.Business.Helper;

public static class VersionHelper
{
    private static readonly Version MissingJWTVersionThreshold = new Version(2025, 1);

    private static Version MinimumVersionForAccessUri => new(2022, 1);

    private static Version MinimumVersionForSideBySide => new(2022, 1);

    private static Version MinimumVersionToSkipDomainFunctionalLevelValidation => new(2022, 1, 9, 0);

    private static Version MinimumNetCoreVersion = new Version(2022, 2);

    public static string GetVersion(string zipPath, string releaseType)
    {
        string version;
        if (!string.IsNullOrEmpty(zipPath))
        {
            // If ZipPath is provided, always use it instead of fetching the version
            version = Path.GetFileNameWithoutExtension(zipPath);
            // Takes the first three- or four-part number in the name, e.g. Setup-2022.1.12.0 gives
            // 2022.1.12.0; without a match the whole file name is returned.
            var regexVersionMatch = Regex.Match(version, @"\d+\.\d+\.\d+(?:\.\d+)?");
            if (regexVersionMatch.Success)
            {
                version = regexVersionMatch.Value;
            }
        }
        else
        {
            try
            {
                // Enum.TryParse is case-sensitive here, so an unknown or differently cased release
                // type falls back to Current.
                var enumParse = Enum.TryParse(releaseType, out ReleaseType parsedReleaseType);
                version = SOLROTIAVersionRepository.GetLatestVersion(enumParse ? parsedReleaseType : ReleaseType.Current).Version.ToString();
            }
            catch (Exception e)
            {
                LogManager.GetLogger().LogError(e);
                // On any repository failure the UIResources.lblNA text is returned instead of a
                // version.
                version = UIResources.lblNA;
            }
        }

        return version;
    }

    public static bool IsAccessUriSupported(string currentVersion)
    {
        if (!Version.TryParse(currentVersion, out var currentVersionAsVersionObject))
        {
            return false;
        }

        return currentVersionAsVersionObject >= MinimumVersionForAccessUri;
    }

    public static bool IsDomainFunctionalLevelNeedsToBeValidated(string currentVersion)
    {
        if (!Version.TryParse(currentVersion, out var currentVersionAsVersionObject))
        {
            return false;
        }

        // Below 2022.1.9.0 validation is needed: 2022.1.8.3 gives true and 2022.1.9.0 gives false;
        // an unparseable string gives false.
        return currentVersionAsVersionObject < MinimumVersionToSkipDomainFunctionalLevelValidation;
    }

    public static bool IsGatewaySideBySideInstallationSupported(string currentVersion)
    {
        if (!Version.TryParse(currentVersion, out var currentVersionAsVersionObject))
        {
            return false;
        }

        return currentVersionAsVersionObject >= MinimumVersionForSideBySide;
    }

    public static bool IsNetCore(string currentVersion)
    {
        if (!Version.TryParse(currentVersion, out var currentVersionAsVersionObject))
        {
            return false;
        }

        // 2022.2 and later count, plus the single build 2022.1.12.999; 2022.1.12.998 does not.
        return currentVersionAsVersionObject >= MinimumNetCoreVersion
            || currentVersionAsVersionObject == new Version("2022.1.12.999");
    }

    public static bool IsOffice365BreakingChangeInvolved(string currentVersion, string newVersion)
    {
        // True when 2022.1.13 lies after currentVersion and at or before newVersion: 2022.1.12 to
        // 2022.2.0 gives true, 2022.1.13 to 2022.2.0 gives false.
        return IsVersionInRange(currentVersion, newVersion, "2022.1.13");
    }

    public static bool IsVersionInRange(string minVersion, string maxVersion, string version)
    {
        bool result = false;
        if (Version.TryParse(version, out Version versionObject) &&
            Version.TryParse(minVersion, out Version minVersionObject) &&
            Version.TryParse(maxVersion, out Version maxVersionObject))
        {
            // The lower bound is exclusive and the upper bound inclusive; any unparseable argument
            // gives false.
            result = minVersionObject < versionObject && maxVersionObject >= versionObject;
        }

        return result;
    }

    public static bool Requires20251LicenseMigration(string currentVersion, string newVersion)
    {
        bool IsEmptyOrLowerThen(string version, Version targetVersion)
        {
            return !Version.TryParse(version, out var parsedVersion) || parsedVersion < targetVersion;
        }

        bool IsGreaterOrEqualTo(string version, Version targetVersion)
        {
            return Version.TryParse(version, out var parsedVersion) && parsedVersion >= targetVersion;
        }

        // An empty or unparseable current version counts as below 2025.1, so a null current with
        // new 2025.1.0 gives true, while current 2025.1 gives false because it is not below the
        // threshold.
        return IsEmptyOrLowerThen(currentVersion, MissingJWTVersionThreshold) && IsGreaterOrEqualTo(newVersion, MissingJWTVersionThreshold);
    }
}
