/*
 * Reads and writes one JSON settings file at FileName as an AppSettingsFile object through
 * Newtonsoft.Json. The two static helpers only build paths and never touch the disk. Reading is
 * forgiving: a missing or unreadable file is logged and yields null, so callers must test the
 * result. Saving is strict: the error is logged and then rethrown.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Newtonsoft.Json;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class AppSettingsDataStore
    {
        #region Properties

        public string FileName { get; }

        public static string GetAppSettings(string filePath) => Path.Combine(filePath, "appsettings.json");

        /// <summary>
        /// The secrets file sits three directory levels above filePath, not next to
        /// appsettings.json.
        /// </summary>
        public static string GetSecrets(string filePath) => Path.Combine(filePath, "..", "..", "..", "secrets.json");

        #endregion

        #region Variables

        public readonly ILogger logger;

        #endregion

        public AppSettingsDataStore(ILogger logger, string fileName)
        {
            this.logger = logger;
            FileName = fileName;            
        }

        public AppSettingsFile ReadAppSettingsFile()
        {
            if (!File.Exists(FileName))
            {
                logger.LogWarning("Configuration file not found: " + FileName);
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<AppSettingsFile>(File.ReadAllText(FileName));
            }
            catch (Exception e)
            {
                logger.LogError(e.ToString());
                return null;
            }
        }

        public void SaveAppSettingsFile(AppSettingsFile appSettings)
        {
            try
            {
                // Null properties are left out of the written file rather than written as JSON
                // null, and the output is indented.
                var content = JsonConvert.SerializeObject(
                    appSettings,
                    Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                File.WriteAllText(FileName, content);
            }
            catch (Exception e)
            {
                logger.LogError(e.ToString());
                // Rethrowing makes a failed write visible to the caller, unlike a failed read,
                // which only returns null.
                throw;
            }
        }
    }
}
