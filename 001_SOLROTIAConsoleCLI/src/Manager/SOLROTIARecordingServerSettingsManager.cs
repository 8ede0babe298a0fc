/*
 * Reads and updates the recording server settings through the API, with each call wrapped by the
 * base manager's session handling.
 */
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;

// ReSharper disable once CheckNamespace
namespace SOLROTIA.Console.CLI.Manager
{
    public class SOLROTIARecordingServerSettingsManager : BaseAPIWrapperManager
    {
        public RecordingServerSettings GetRecordingServerSettings(ApiLoginCredentials loginCredentials)
        {
            return ExecuteAction(loginCredentials, GetRecordingServerSettings);
        }

        public RecordingServerSettings SetRecordingServerSettings(ApiLoginCredentials loginCredentials, RecordingServerSettingsUpdateParameters settings)
        {
            return ExecuteAction(loginCredentials, () => SetRecordingServerSettings(settings));
        }

        private InfoDataEntity<RecordingServerSettings> GetRecordingServerSettings()
        {
            return GetApiWrapper().GetRecordingServerSettings();
        }

        /// <summary>
        /// An update is read, merge, write: the current settings are fetched, merged with the given
        /// parameters, then saved. A fetch error is returned as it is. Otherwise the merged
        /// settings are returned together with the save result.
        /// </summary>
        private InfoDataEntity<RecordingServerSettings> SetRecordingServerSettings(RecordingServerSettingsUpdateParameters settings)
        {
            var result = GetRecordingServerSettings();

            if (result.HasError)
            {
                return result;
            }

            var updatedSettings = result.Data.Update(settings);
            return new InfoDataEntity<RecordingServerSettings>(updatedSettings, GetApiWrapper().SetRecordingServerSettings(updatedSettings));
        }
    }
}
