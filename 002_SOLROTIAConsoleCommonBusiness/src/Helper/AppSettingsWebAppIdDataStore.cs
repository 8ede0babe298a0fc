using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Helper;

/// <summary>
/// AppSettings data store for managing web app ID persistence.
/// </summary>
public sealed class AppSettingsWebAppIdDataStore(ILogger logger, string fileName) : AppSettingsDataStore(logger, fileName)
{
    /// <summary>
    /// Gets the existing web app ID from application settings file, or creates a new one if it doesn't exist.
    /// </summary>
    public Guid GetOrCreateWebAppId()
    {
        var webAppId = ReadAppSettingsFile()?.WebAppID;

        // An all-zero Guid counts as missing, so it is replaced and saved rather than returned.
        return webAppId == null || webAppId == Guid.Empty ? SetWebAppId() : webAppId.Value;
    }

    /// <summary>
    /// Sets and persists a web app ID in the application settings file.
    /// </summary>
    public Guid SetWebAppId(Guid? webAppId = null)
    {
        var appSettingsFile = ReadAppSettingsFile() ?? new AppSettingsFile();

        // Only a null argument generates a new Guid; any passed value, Guid.Empty included, is
        // stored as given.
        appSettingsFile.WebAppID = webAppId ?? Guid.NewGuid();

        SaveAppSettingsFile(appSettingsFile);

        return appSettingsFile.WebAppID!.Value;
    }
}
