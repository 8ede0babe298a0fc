/*
 * Reads and updates the recording server settings through the API wrapper, and each public call
 * runs inside the inherited ExecuteAction with the caller's credentials. An update is a
 * read-modify-write: the current settings are fetched, the update parameters are applied to them,
 * and the merged settings are saved. A failed read stops the update before anything is sent.
 */
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;
using SOLROTIA.Console.Common.Business.Exceptions;
using System;

namespace SOLROTIA.Console.Common.Business.Manager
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

        private InfoDataEntity<RecordingServerSettings> SetRecordingServerSettings(RecordingServerSettingsUpdateParameters settings)
        {
            var getResult = GetRecordingServerSettings();

            if (getResult.HasError)
            {
                return getResult; // Propagate error
            }

            // Update builds the settings to save from the settings just fetched and the given
            // parameters.
            var updated = getResult.Data.Update(settings);

            // Save settings
            var setResult = GetApiWrapper().SetRecordingServerSettings(updated);

            // Pairs the settings that were sent with the save result, so the caller gets both the
            // attempted values and any save error.
            return new InfoDataEntity<RecordingServerSettings>(updated, setResult);

        }
    }
}
