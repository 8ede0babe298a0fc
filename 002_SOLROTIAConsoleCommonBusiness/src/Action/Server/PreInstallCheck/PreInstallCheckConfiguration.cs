/*
 * Holds the settings for a pre-install check run. It passes through the installation zip path,
 * resolves the release type, and lazily looks up the latest product version for it. It also
 * carries the context and the loaded pre-install information that the check steps share.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;

public class PreInstallCheckConfiguration : SOLROTIAServerConfiguration<PreInstallCheckArguments>, IPreInstallConfiguration
{
    private readonly Lazy<SOLROTIAProductVersion> latestVersion;

    public PreInstallCheckConfiguration(PreInstallCheckArguments arguments, ILogger logger) : base(arguments, logger)
    {
        // The temp folder gets its name from the local time formatted down to the minute.
        this.TempFolder = new TempFolderConfiguration(DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));
        // The version lookup is deferred until LatestVersion is first read, runs at most once, and
        // uses the ReleaseType value at that moment.
        this.latestVersion = new Lazy<SOLROTIAProductVersion>(() => SOLROTIAVersionRepository.GetLatestVersion(this.ReleaseType));
    }

    public string InstallationZipPath => this.Arguments.InstallationZipPath;

    public SOLROTIAProductVersion LatestVersion => this.latestVersion.Value;

    public PreInstallCheckContext PreInstallCheckContext { get; set; }

    public ReleaseType ReleaseType
    {
        get
        {
            // The argument is parsed case-insensitively, so "beta" matches a member named Beta.
            // Empty or unrecognised text falls back to the release type in the current instance's
            // app settings.
            return Enum.TryParse<ReleaseType>(this.Arguments.ReleaseType, true, out var releasetype) ? releasetype : this.CurrentInstance.AppSettings.ReleaseType;
        }
    }

    public TempFolderConfiguration TempFolder { get; }

    PreInstallInformation IPreInstallConfiguration.PreInstallInformation { get; set; }
}
