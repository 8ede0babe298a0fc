using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Helper;

/// <summary>
/// AppSettings data store for managing scheduler ID persistence.
/// </summary>
public class AppSettingsSchedulerIdDataStore(ILogger logger, string fileName) : AppSettingsDataStore(logger, fileName)
{
    /// <summary>
    /// Sets and persists a scheduler ID in the application settings file.
    /// </summary>
    public Guid SetSchedulerID()
    {
        // A null read starts from a new settings object; otherwise the file's other settings are
        // kept when it is saved.
        var appSettingsFile = ReadAppSettingsFile() ?? new AppSettingsFile();

        // Always overwrites any stored ID, so each call yields a new one.
        appSettingsFile.SchedulerID = Guid.NewGuid();

        SaveAppSettingsFile(appSettingsFile);

        return appSettingsFile.SchedulerID!.Value;
    }
}
