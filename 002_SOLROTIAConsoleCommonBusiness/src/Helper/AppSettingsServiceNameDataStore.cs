/*
 * Reads and writes the service name kept in a JSON app settings file. Both operations go through
 * ReadAppSettingsFile, which logs and returns null when the file is missing or cannot be read or
 * parsed. GetServiceName then yields null, while SetServiceName starts from an empty settings
 * object. Read and write failures are logged through the injected logger rather than thrown.
 */
using System;
using System.IO;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public sealed class AppSettingsServiceNameDataStore
    {
        readonly ILogger logger;

        public AppSettingsServiceNameDataStore(string filename, ILogger logger)
        {
            this.FileName = filename;
            this.logger = logger;
        }

        public string FileName { get; }

        public string GetServiceName()
        {
            AppSettingsFile appSettingsFile = ReadAppSettingsFile();

            return appSettingsFile?.ServiceName;
        }

        public void SetServiceName(string serviceName)
        {
            // Starting from a fresh object means any other settings in an unparsable file are lost
            // when the file is written.
            AppSettingsFile appSettingsFile = ReadAppSettingsFile() ?? new AppSettingsFile();

            appSettingsFile.ServiceName = serviceName;

            try
            {
                // Null properties are omitted, so a null service name is left out of the JSON
                // rather than written as null.
                string jsonContent = JsonConvert.SerializeObject(value: appSettingsFile,
                    formatting: Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                File.WriteAllText(path: FileName, contents: jsonContent);
            }
            catch(Exception ex)
            {
                logger.LogError(ex.ToString());
            }
        }

        AppSettingsFile ReadAppSettingsFile()
        {
            if (!File.Exists(FileName))
            {
                logger.LogWarning(message: $"Configuration file not found: {FileName}");
                return null;
            }

            try
            {
                string content = File.ReadAllText(FileName);
                // A JSON null document deserializes to null, which callers handle like a missing
                // file.
                AppSettingsFile appSettingsFile = JsonConvert.DeserializeObject<AppSettingsFile>(content);

                return appSettingsFile;
            }
            catch(Exception ex)
            {
                logger.LogError(ex.ToString());
                return null;
            }
        }
    }
}
